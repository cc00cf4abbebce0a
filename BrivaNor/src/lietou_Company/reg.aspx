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
        <p>登录名：<input type="text" name="user_login" /></p>
        <p>公司名称：<input type="text" name="hcomp_name" /></p>
        <p>密码：<input type="password" name="user_pwd" /></p>
        <p>确认密码：<input type="password" name="repassword" /></p>
        <p>验证码：<input type="text" name="rand" /> <img src="/ascx/RndNumber.aspx" alt="" /></p>
        <input type="submit" value="注册" />
    </form>
    <p><a href="login.aspx">登录</a> <%= UI.Phone %></p>
    <uc:LPFooter ID="LPFooter" runat="server" />
</body>
</html>
