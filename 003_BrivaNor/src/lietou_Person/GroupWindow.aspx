<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GroupWindow.aspx.cs" Inherits="BrivaNor.lietou_Person.GroupWindow" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="colleagues" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
