<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="upgrade.aspx.cs" Inherits="BrivaNor.Admin.upgrade" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>在线升级</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>当前版本：<%= xmlVersion %></p>
        <p>把升级包（upgrade.sql 和程序文件）上传到网站的 upload 文件夹后点击升级。</p>
        <input type="submit" id="btnSubmit" runat="server" value="升级" onserverclick="btnSubmit_ServerClick" />
        <div id="hint" runat="server"></div>
    </form>
</body>
</html>
