<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="BrivaNor.lietou_Person.login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form method="post" action="login.aspx?action=login">
        <p>用户名：<input type="text" name="user_login" /></p>
        <p>密码：<input type="password" name="user_pwd" /></p>
        <p>验证码：<input type="text" name="yzm_input" /> <img src="/ascx/RndNumber.aspx" alt="" /></p>
        <input type="submit" value="登录" />
    </form>
    <form method="post" action="login.aspx?action=sendYZM">
        <p>手机号码：<input type="text" name="user_mobile" /> <input type="submit" value="发送验证码" /></p>
    </form>
    <form method="post" action="login.aspx?action=zhuce">
        <p>手机号码：<input type="text" name="user_mobile" /></p>
        <p>手机短信验证码：<input type="text" name="verifyCode" /></p>
        <p>密码：<input type="password" name="user_pwd" /></p>
        <input type="submit" value="注册" />
    </form>
    <p><%= UI.Phone %></p>
</body>
</html>
