<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pwd.aspx.cs" Inherits="BrivaNor.lietou_Company.pwd" %>
<%@ Register Src="ascx/dh.ascx" TagPrefix="uc" TagName="dh" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:dh ID="dh_child" runat="server" />
    <form method="post" action="pwd.aspx?action=edit">
        <p>老密码：<input type="password" name="user_old_password" /></p>
        <p>新密码：<input type="password" name="user_new_password" /></p>
        <p>确认新密码：<input type="password" name="user_new_password_again" /></p>
        <input type="submit" value="修改" />
    </form>
</body>
</html>
