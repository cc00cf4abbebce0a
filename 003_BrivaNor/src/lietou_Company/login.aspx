<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="BrivaNor.lietou_Company.login" %>
<%@ Register Src="~/ascx/LPFooter.ascx" TagPrefix="uc" TagName="LPFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form method="post" action="login.aspx?action=login">
        <p>Login: <input type="text" name="user_login" /></p>
        <p>Password: <input type="password" name="user_pwd" /></p>
        <p><input type="checkbox" name="chk_remember_pwd" /> remember</p>
        <input type="submit" value="Login" />
    </form>
    <p><a href="reg.aspx">reg</a> <a href="findpwd.aspx">findpwd</a> <%= UI.Phone %></p>
    <uc:LPFooter ID="LPFooter" runat="server" />
</body>
</html>
