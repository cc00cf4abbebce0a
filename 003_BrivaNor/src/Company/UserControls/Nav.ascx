<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Nav.aspx.cs" Inherits="BrivaNor.Company.UserControls.Nav" %>

<div>
<%= menu %>
</div>
