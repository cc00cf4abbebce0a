<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCSide.ascx.cs" Inherits="BrivaNor.School.UCSide" %>

<asp:Panel ID="Panel_login" runat="server">
<asp:TextBox ID="t_login_p_uid_school" runat="server" />
<asp:TextBox ID="t_login_p_psw_school" runat="server" />
<asp:CheckBox ID="cb_school_remember" runat="server" Text="记住我" />
<asp:ImageButton ID="btn_school_signin" runat="server" AlternateText="学校登录" OnClick="btn_school_signin_Click" />
</asp:Panel>
<asp:Panel ID="Panel_logined_school" runat="server">
<asp:Label ID="l_school_name" runat="server" /> <a href="/school/account">管理中心</a>
</asp:Panel>
<asp:Repeater ID="NewSchool" runat="server">
    <ItemTemplate>
            <div><a href="/school/school.aspx?id=<%# Eval("school_id") %>"><%# Eval("t1n") %></a> <%# Eval("slfromName") %></div>
        </ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="school_message" runat="server">
    <ItemTemplate>
            <div><a href="/school/message.aspx?id=<%# Eval("id") %>"><%# Eval("sl_title") %></a></div>
        </ItemTemplate>
</asp:Repeater>
<div><%= phone %></div>
<!-- <%= default_uid_text %> <%= default_psw_text %> <%= default_code_text %> -->
