<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Advertise_AddAD_Manage.aspx.cs" Inherits="BrivaNor.Admin_Advertise_AddAD_Manage" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="myform" runat="server">
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" />
        <asp:Label ID="LbRecord" runat="server" />
        <asp:Label ID="CurrentPage" runat="server" />
        <asp:Label ID="TotalPage" runat="server" />
        <asp:Label ID="LbPageRecord" runat="server" />
        <asp:HyperLink ID="Linkhead" runat="server" />
        <asp:HyperLink ID="LinkPrev" runat="server" />
        <asp:HyperLink ID="LinkNext" runat="server" />
        <asp:HyperLink ID="LinkFoot" runat="server" />
    </form>
</body>
</html>
