<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Person_Lookzl2.aspx.cs" Inherits="BrivaNor.Person_Lookzl2" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="RB1" runat="server">
            <ItemTemplate>
            <h1><%# Eval("realname") %></h1><div><%# s_userJob %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="qzyx" runat="server">
            <ItemTemplate>
            <div>求职意向 <%# Eval("JobPostText") %> <%# Eval("JobFromText") %> <%# Eval("JobMoney") %> <%# Eval("pstudylevel") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="lxfsRP" runat="server">
            <ItemTemplate>
            <div>手机 <%# Eval("mobile") %> 电话 <%# Eval("tel") %> 邮箱 <%# Eval("email") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <uc:ascx_PageFooter ID="Footer" runat="server" />
    </form>
    <div>
    <%= Server.HtmlEncode(urlid) %>
    <%= url_nameid %>
    <%= _ShoworDisable %>
    <%= s_username %>
    <%= nameid %>
    <%= s_userJob %>
    <%= s_qyUser %>
    <%= willtime %>
    <%= s_style %>
    </div>
</body>
</html>
