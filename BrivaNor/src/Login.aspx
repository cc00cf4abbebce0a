<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="BrivaNor.Login" %>
<%@ Register Src="~/UC/Account/SideLogin.ascx" TagPrefix="uc" TagName="SideLogin" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>会员登录 - <%= Application["PageTitle"] %></title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <form id="login_box" runat="server">
        <div>
            <asp:Repeater ID="marqueeRP" runat="server">
                <ItemTemplate><span><%# Eval("content") %></span> </ItemTemplate>
            </asp:Repeater>
        </div>
        <uc:SideLogin ID="SideLogin1" runat="server" />
        <div>
            用户名：<input type="text" name="username" /><br />
            密码：<input type="password" name="password" /><br />
            <input type="checkbox" name="cache" value="1" />记住我<br />
            <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="user" Selected="True">个人</asp:ListItem>
                <asp:ListItem Value="company">企业</asp:ListItem>
            </asp:RadioButtonList>
            <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="登录" OnClick="ImageButton1_Click" />
        </div>
        <a href="/Default.aspx">返回首页</a>
    </form>
</body>
</html>
