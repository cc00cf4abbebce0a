<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PreviewResume.aspx.cs" Inherits="BrivaNor.M.PersonHome.PreviewResume" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h1><%= person_realname %> <%= JobName %></h1>
    <asp:Repeater ID="RB1" runat="server">
        <ItemTemplate>
            <div><%# Eval("RealName") %> <%# Eval("Sex") %> <%# Eval("Birthday", "{0:yyyy-MM-dd}") %> <%# Eval("School") %> <%# Eval("Professional") %></div>
            <div><%# Eval("Nengli") %></div>
            <div><%# Eval("Personintro") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <h2>教育经历</h2>
    <% if (EducationHistory != null) foreach (var x in EducationHistory) { %><div><%= x.StartDate %> - <%= x.EndDate %> <%= x.SchoolName %> <%= x.EducationTypeName %> <%= x.Profession %></div><% } %>
    <h2>工作经验</h2>
    <% if (WorkHistory != null) foreach (var x in WorkHistory) { %><div><%= x.StartDate %> - <%= x.EndDate %> <%= x.CompanyName %> <%= x.Department %> <%= x.JobTreeName %> <%= x.Introduce %></div><% } %>
    <h2>求职意向</h2>
    <asp:Repeater ID="qzyx" runat="server">
        <ItemTemplate>
            <div><%# Eval("JobTreeName") %> <%# Eval("CanGoWorkStatusName") %> <%# Eval("LatestUpdate", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <h2>联系方式</h2>
    <asp:Repeater ID="lxfsRP" runat="server">
        <ItemTemplate>
            <div>手机 <%# Eval("Mobile") %> 邮箱 <%# Eval("Email") %> QQ <%# Eval("Oicq") %></div>
        </ItemTemplate>
    </asp:Repeater>
</asp:Content>
