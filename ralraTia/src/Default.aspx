<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="ralraTia.Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>数据中心</title>
</head>
<body>
    <form id="login_box" runat="server">
        <p>网站：<input type="text" id="host_name" runat="server" /></p>
        <p><%= shouquan %></p>
        <p>版本：<%= _Version %></p>
        <asp:Button ID="Button1" runat="server" Text="进入" OnClick="Button1_Click" />
    </form>
</body>
</html>
