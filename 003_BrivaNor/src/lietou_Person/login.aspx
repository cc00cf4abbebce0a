<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="BrivaNor.lietou_Person.login" %>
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
        <p>Code: <input type="text" name="yzm_input" /> <img src="/ascx/RndNumber.aspx" alt="" /></p>
        <input type="submit" value="Login" />
    </form>
    <form method="post" action="login.aspx?action=sendYZM">
        <p>Mobile: <input type="text" name="user_mobile" /> <input type="submit" value="sendYZM" /></p>
    </form>
    <form method="post" action="login.aspx?action=zhuce">
        <p>Mobile: <input type="text" name="user_mobile" /></p>
        <p>SMS code: <input type="text" name="verifyCode" /></p>
        <p>Password: <input type="password" name="user_pwd" /></p>
        <input type="submit" value="Register" />
    </form>
    <p><%= UI.Phone %></p>
</body>
</html>
