<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="install_step4.aspx.cs" Inherits="BrivaNor.install_step4" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>安装向导 - 完成</title>
</head>
<body>
    <h1>安装完成</h1>
    <p>安装文件已移入 images/install/。管理员账号：admin。</p>
    <a href="Default.aspx">进入首页</a> | <a href="Admin/Default.aspx">进入后台</a>
</body>
</html>
