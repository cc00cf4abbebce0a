<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login1.aspx.cs" Inherits="BrivaNor.Login1" %>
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
    <form id="form1" runat="server">
        <uc:SideLogin ID="SideLogin1" runat="server" />
        <a href="/Default.aspx">返回首页</a>
    </form>
</body>
</html>
