<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="install_step2.aspx.cs" Inherits="BrivaNor.install_step2" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>安装向导 - 环境检查</title>
</head>
<body>
    <h1>第二步：环境检查</h1>
    <p>网站根目录须可写（web.config、images/install/）。</p>
    <a href="install_step3.aspx">下一步</a>
</body>
</html>
