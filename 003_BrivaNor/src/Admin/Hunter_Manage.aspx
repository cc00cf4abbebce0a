<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Hunter_Manage.aspx.cs" Inherits="BrivaNor.Admin_Hunter_Manage" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:RadioButtonList ID="RB1" runat="server" />
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <div id="paging" runat="server"></div>
    </form>
</body>
</html>
