<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_Index.aspx.cs" Inherits="BrivaNor.Admin.Admin_Index" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>管理员登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>帐号：</td><td><input type="text" name="AdminName" /></td></tr>
            <tr><td>密码：</td><td><input type="password" name="AdminPassWord" /></td></tr>
            <tr><td>验证码：</td><td><input type="text" name="validate" /> <img src="ValidateCode.ashx" alt="验证码" onclick="this.src='ValidateCode.ashx?'+Math.random()" /></td></tr>
            <tr id="manageIP" runat="server"><td colspan="2">连续三次登录失败，24小时内将无法登录</td></tr>
            <tr id="manageIP2" runat="server"><td colspan="2"><input type="submit" value="登录" /></td></tr>
        </table>
    </form>
</body>
</html>
