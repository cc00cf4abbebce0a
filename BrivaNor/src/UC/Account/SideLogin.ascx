<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SideLogin.ascx.cs" Inherits="BrivaNor.UC.Account.SideLogin" %>
<div class="side_login">
<asp:Panel ID="Panel_login" runat="server">
    <div>
        个人登录：
        <asp:TextBox ID="t_login_p_uid_person" runat="server" />
        <asp:TextBox ID="t_login_p_psw_person" runat="server" />
        <asp:CheckBox ID="cb_person_remember" runat="server" Text="记住我" />
        <asp:ImageButton ID="btn_person_signin" runat="server" AlternateText="个人登录" OnClick="btn_person_signin_Click" />
        <a href="/Person/Register/Register.aspx">个人注册</a>
    </div>
    <div>
        企业登录：
        <asp:TextBox ID="t_login_p_uid_company" runat="server" />
        <asp:TextBox ID="t_login_p_psw_company" runat="server" />
        <asp:CheckBox ID="cb_company_remember" runat="server" Text="记住我" />
        <asp:ImageButton ID="btn_company_signin" runat="server" AlternateText="企业登录" OnClick="btn_company_signin_Click" />
        <a href="/Company/Register/Register.aspx">企业注册</a>
    </div>
</asp:Panel>
<asp:Panel ID="Panel_logined_person" runat="server">
    <asp:Label ID="l_person_name" runat="server" />
    <a href="/Person/Default.aspx">个人中心</a>
</asp:Panel>
<asp:Panel ID="Panel_logined_company" runat="server">
    <asp:Label ID="l_username_company" runat="server" />
    <a href="/Company/Default.aspx">企业中心</a>
</asp:Panel>
<div>客服电话：<%= phone %></div>
</div>
