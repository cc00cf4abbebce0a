<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="reg.aspx.cs" Inherits="BrivaNor.lietou_Company.reg" %>
<%@ Register Src="~/ascx/LPFooter.ascx" TagPrefix="uc" TagName="LPFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form method="post" action="reg.aspx?action=add">
        <p>Login: <input type="text" name="user_login" /></p>
        <p>Company: <input type="text" name="hcomp_name" /></p>
        <p>Password: <input type="password" name="user_pwd" /></p>
        <p>Again: <input type="password" name="repassword" /></p>
        <p>Code: <input type="text" name="rand" /> <img src="/ascx/RndNumber.aspx" alt="" /></p>
        <input type="submit" value="Register" />
    </form>
    <p><a href="login.aspx">login</a> <%= UI.Phone %></p>
    <uc:LPFooter ID="LPFooter" runat="server" />
</body>
</html>
