<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Nav.aspx.cs" Inherits="BrivaNor.Company.UserControls.Nav" %>
<ul class="company_nav"><%= menu %></ul>
