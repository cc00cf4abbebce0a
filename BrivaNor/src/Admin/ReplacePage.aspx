<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReplacePage.aspx.cs" Inherits="BrivaNor.Admin.ReplacePage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>文字过滤与IP屏蔽</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>过滤文字（每行一个）</h3>
        <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="8" />
        <p><asp:CheckBox ID="CheckBox1" runat="server" Text="开启过滤" /> <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></p>
        <h3>屏蔽IP（每行一个）</h3>
        <asp:TextBox ID="IPText" runat="server" TextMode="MultiLine" Rows="8" />
        <p><asp:CheckBox ID="IPCheckBox" runat="server" Text="开启屏蔽" /> <asp:Button ID="ButtonIP" runat="server" Text="保存" OnClick="ButtonIP_Click" /></p>
    </form>
</body>
</html>
