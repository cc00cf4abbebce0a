<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="BrivaNor.Admin.About" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <textarea id="FreeTextBox1" runat="server"></textarea>
        <asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" />
    </form>
    <div>
    <%= session %>
    <%= _wheresql %>
    <%= _title %>
    </div>
</body>
</html>
