<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TopBar.ascx.cs" Inherits="BrivaNor.UC.Common.TopBar" %>
<div class="topbar">
<asp:Panel ID="p_no_login" runat="server">
    <a href="/Login.aspx">登录</a> | <a href="/Person/Register/Register.aspx">个人注册</a> | <a href="/Company/Register/Register.aspx">企业注册</a>
</asp:Panel>
<asp:Panel ID="p_login_company" runat="server" Visible="false">
    <asp:Label ID="l_companyname" runat="server" /> <a href="/Company/Default.aspx">企业中心</a> | <a href="/Company/Account/Logout.aspx">退出</a>
</asp:Panel>
<asp:Panel ID="p_login_person" runat="server" Visible="false">
    <asp:Label ID="l_personname" runat="server" /> <a href="/Person/Default.aspx">个人中心</a> | <a href="/Person/Account/Logout.aspx">退出</a>
</asp:Panel>
<a href="http://m.<%= domain %>/">手机版</a>
</div>
