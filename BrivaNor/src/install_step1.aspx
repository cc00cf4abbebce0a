<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="install_setp1.aspx.cs" Inherits="BrivaNor.install_setp1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>安装向导 - 许可协议</title>
</head>
<body>
    <h1>第一步：许可协议</h1>
    <p>请阅读并同意本系统的使用协议后继续。</p>
    <a href="install_step2.aspx">同意，下一步</a>
</body>
</html>
