<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="netHackPage.aspx.cs" Inherits="BrivaNor.Admin.netHackPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>异常日志</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="ycText" runat="server" TextMode="MultiLine" Rows="20" Columns="100" />
        <p><asp:Button ID="Button1" runat="server" Text="删除异常日志" OnClick="Button1_Click" /></p>
    </form>
</body>
</html>
