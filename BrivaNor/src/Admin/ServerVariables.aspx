<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ServerVariables.aspx.cs" Inherits="BrivaNor.Admin.serverVariables" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>服务器信息</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>服务器名</td><td><asp:Label ID="servername" runat="server" /></td></tr>
            <tr><td>服务器IP</td><td><asp:Label ID="serverip" runat="server" /></td></tr>
            <tr><td>域名</td><td><asp:Label ID="server_name" runat="server" /></td></tr>
            <tr><td>端口</td><td><asp:Label ID="serverport" runat="server" /></td></tr>
            <tr><td>.NET版本</td><td><asp:Label ID="servernet" runat="server" /></td></tr>
            <tr><td>操作系统</td><td><asp:Label ID="serverms" runat="server" /></td></tr>
            <tr><td>服务器软件</td><td><asp:Label ID="serversoft" runat="server" /></td></tr>
            <tr><td>脚本超时</td><td><asp:Label ID="serverout" runat="server" /></td></tr>
            <tr><td>语言</td><td><asp:Label ID="cl" runat="server" /></td></tr>
            <tr><td>服务器时间</td><td><asp:Label ID="servertime" runat="server" /></td></tr>
            <tr><td>物理路径</td><td><asp:Label ID="serverppath" runat="server" /></td></tr>
            <tr><td>当前文件路径</td><td><asp:Label ID="servernpath" runat="server" /></td></tr>
            <tr><td>HTTPS</td><td><asp:Label ID="serverhttps" runat="server" /></td></tr>
            <tr><td>浏览器</td><td><asp:Label ID="ie" runat="server" /></td></tr>
            <tr><td>浏览器版本</td><td><asp:Label ID="vi" runat="server" /></td></tr>
            <tr><td>平台</td><td><asp:Label ID="ms" runat="server" /></td></tr>
            <tr><td>Cookies</td><td><asp:Label ID="cookies" runat="server" /></td></tr>
            <tr><td>Frames</td><td><asp:Label ID="frames" runat="server" /></td></tr>
            <tr><td>JavaApplets</td><td><asp:Label ID="javaa" runat="server" /></td></tr>
            <tr><td>JavaScript</td><td><asp:Label ID="javas" runat="server" /></td></tr>
            <tr><td>VBScript</td><td><asp:Label ID="vbs" runat="server" /></td></tr>
            <tr><td>客户端IP</td><td><asp:Label ID="cip" runat="server" /></td></tr>
            <tr><td>页面执行时间</td><td><asp:Label ID="runtime" runat="server" /></td></tr>
        </table>
        <p><asp:Button ID="Bate_5kw" runat="server" Text="5000万次加法测试" OnClick="Bate_5kw_Click" /> <asp:Label ID="l5000" runat="server" /></p>
    </form>
</body>
</html>
