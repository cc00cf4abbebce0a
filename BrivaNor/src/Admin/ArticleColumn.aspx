<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_ArticleColumn.aspx.cs" Inherits="BrivaNor.Admin_ArticleColumn" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:ListBox ID="ListBox1" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="添加栏目" OnClick="Button1_Click" />
        <asp:Button ID="Button3" runat="server" Text="修改栏目" OnClick="Button3_Click" />
        <asp:Button ID="Button2" runat="server" Text="删除栏目" OnClick="Button2_Click" />
        <asp:Label ID="Label1" runat="server" />
    </form>
</body>
</html>
