<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LPFooter.ascx.cs" Inherits="BrivaNor.ascx.LPFooter" %>
<div class="footer"><a href="/">Home</a> <a href="/lietou_Company/login.aspx">lietou_Company</a> <a href="/lietou_Person/login.aspx">lietou_Person</a></div>
