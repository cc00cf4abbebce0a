<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Install.aspx.cs" Inherits="BrivaNor.Install" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>安装向导</title>
</head>
<body>
    <h1>安装向导</h1>
    <p>欢迎使用本招聘网站系统。安装向导将创建数据库并写入 web.config。</p>
    <a href="install_step1.aspx">开始安装</a>
</body>
</html>
