<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SQLText.aspx.cs" Inherits="BrivaNor.Admin.Admin_SQLText" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>执行SQL</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="8" Columns="100" />
        <p><asp:Button ID="Button1" runat="server" Text="执行" OnClick="Button1_Click" />
        <asp:Button ID="del_log" runat="server" Text="清空数据库日志" OnClick="del_log_Click" /></p>
        <p><asp:Literal ID="Literal1" runat="server" /></p>
    </form>
</body>
</html>
