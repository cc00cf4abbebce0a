<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Menu.ascx.cs" Inherits="BrivaNor.Company.Hunter.Menu" %>
<ul class="menu">
    <li><a href="/company/hunter/default.aspx">委托的职位</a></li>
    <li><a href="/company/hunter/add.aspx">委托新职位</a></li>
</ul>
