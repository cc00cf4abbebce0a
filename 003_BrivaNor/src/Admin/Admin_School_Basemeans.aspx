<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_School_Basemeans.aspx.cs" Inherits="BrivaNor.Admin.Admin_School_Basemeans" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="Manage" runat="server">
            <asp:TextBox ID="searchText" runat="server" />
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                </ItemTemplate>
            </asp:Repeater>
            <asp:Button ID="del_button" runat="server" Text="del_button" OnClick="del_button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
    </form>
</body>
</html>
