<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCSide.ascx.cs" Inherits="BrivaNor.School.UCSide" %>
<div class="school_login">
<asp:Panel ID="Panel_login" runat="server">
    <p><asp:TextBox ID="t_login_p_uid_school" runat="server" /></p>
    <p><asp:TextBox ID="t_login_p_psw_school" runat="server" /></p>
    <p><asp:CheckBox ID="cb_school_remember" runat="server" Text="remember" /></p>
    <asp:ImageButton ID="btn_school_signin" runat="server" AlternateText="Sign in" OnClick="btn_school_signin_Click" />
    <a href="/School/Account/register.aspx">register</a>
</asp:Panel>
<asp:Panel ID="Panel_logined_school" runat="server">
    <asp:Label ID="l_school_name" runat="server" />
    <a href="/School/Account/Default.aspx">Default</a> <a href="/School/Account/logout.aspx">logout</a>
</asp:Panel>
</div>
<ul class="new_school">
<asp:Repeater ID="NewSchool" runat="server">
    <ItemTemplate><li><a href="/School/school.aspx?id=<%# Eval("school_id") %>"><%# Eval("t1n") %></a> <%# Eval("slfromName") %> <%# Eval("regtime") %></li></ItemTemplate>
</asp:Repeater>
</ul>
<ul class="school_message">
<asp:Repeater ID="school_message" runat="server">
    <ItemTemplate><li><a href="/School/message.aspx?id=<%# Eval("id") %>"><%# Eval("sl_title") %></a> <%# Eval("sl_time") %></li></ItemTemplate>
</asp:Repeater>
</ul>
<div class="phone"><%= phone %></div>
