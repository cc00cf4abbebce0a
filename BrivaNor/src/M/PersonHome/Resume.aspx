<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Resume.aspx.cs" Inherits="BrivaNor.M.PersonHome.Resume" MasterPageFile="~/M/MasterPage/Site.master" %>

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
    <asp:Panel ID="p_contact_cannotread" runat="server">
        <asp:Label ID="l_look_contact_message" runat="server" />
        <asp:Button ID="btn_look_contact" runat="server" Text="查看联系方式" OnClick="btn_look_contact_Click" Visible="false" />
        <asp:Button ID="btn_look_contact_by_download" runat="server" Text="下载简历" OnClick="btn_look_contact_by_download_Click" Visible="false" />
    </asp:Panel>
    <asp:Panel ID="p_contact" runat="server" Visible="false">
    <asp:Repeater ID="lxfsRP" runat="server">
        <ItemTemplate>
            <div>手机 <%# Eval("Mobile") %> 邮箱 <%# Eval("Email") %> QQ <%# Eval("Oicq") %></div>
        </ItemTemplate>
    </asp:Repeater>
    </asp:Panel>
</asp:Content>
