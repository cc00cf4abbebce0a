<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Hunter_Company.aspx.cs" Inherits="BrivaNor.Admin.Hunter.Hunter_Company" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Button ID="Button1" runat="server" Text="Button1" />
    </form>
    <div>
    <%= paging %>
    </div>
</body>
</html>
