<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FooterMini.ascx.cs" Inherits="BrivaNor.UC.Common.FooterMini" %>
<div class="footer_mini"><%= Application["PageTitleF"] %> <%= Application["ICP"] %></div>
