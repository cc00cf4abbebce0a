<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProfileSearch.aspx.cs" Inherits="BrivaNor.Admin.Person.ProfileSearch" %>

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
        <div id="paging" runat="server"></div>
    </form>
</body>
</html>
