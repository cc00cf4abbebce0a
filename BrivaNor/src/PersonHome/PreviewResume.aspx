<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PreviewResume.aspx.cs" Inherits="BrivaNor.PersonHome.PreviewResume" %>
<%@ Register Src="~/UC/Common/FooterMini.ascx" TagPrefix="uc" TagName="FooterMini" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <h1><%= person_realname %></h1>
        <asp:Repeater ID="RB1" runat="server">
            <ItemTemplate>
                <div class="profile"><%# Eval("RealName") %> <%# Eval("Sex") %> <%# Eval("Birthday", "{0:yyyy-MM-dd}") %> <%# Eval("EducationTypeName") %> <%# Eval("School") %> <%# Eval("Professional") %> <%# Eval("PoliticalLandscapeName") %> <%# Eval("LanguageName") %> <%# Eval("ShenGao") %></div>
                <div class="nengli"><%# Eval("Nengli") %></div>
                <div class="intro"><%# Eval("Personintro") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <h2>教育经历</h2>
        <% if (EducationHistory != null) foreach (var item in EducationHistory) { %><div class="edu"><%= item.StartDate %> - <%= item.EndDate %> <%= item.SchoolName %> <%= item.Profession %> <%= item.EducationTypeName %></div><% } %>
        <h2>工作经历</h2>
        <% if (WorkHistory != null) foreach (var item in WorkHistory) { %><div class="work"><%= item.StartDate %> - <%= item.EndDate %> <%= item.CompanyName %> <%= item.Department %> <%= item.JobTreeName %> <%= item.Introduce %></div><% } %>
        <h2>求职意向</h2>
        <div>更新时间：<%= resume_add_time %></div>
        <asp:Repeater ID="qzyx" runat="server">
            <ItemTemplate>
                <div class="willjob"><%# Eval("JobTreeName") %> <%# Eval("WorkCityName") %> <%# Eval("SalaryTypeName") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <h2>联系方式</h2>
        <asp:Repeater ID="lxfsRP" runat="server">
            <ItemTemplate>
                <div class="contact"><%# Eval("Mobile") %> <%# Eval("Email") %> <%# Eval("Oicq") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <uc:FooterMini ID="FooterMini1" runat="server" />
    </form>
</body>
</html>
