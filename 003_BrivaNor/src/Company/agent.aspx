<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="agent.aspx.cs" Inherits="BrivaNor.Company.agent" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="eduRP" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
