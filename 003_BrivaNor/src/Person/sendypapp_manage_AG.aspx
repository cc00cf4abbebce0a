<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sendypapp_manage_AG.aspx.cs" Inherits="BrivaNor.Person.sendypapp_manage_AG" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" />
        <div id="paging" runat="server"></div>
    </form>
</body>
</html>
