<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Hunter_Resumes.aspx.cs" Inherits="BrivaNor.Admin_Hunter_Resumes" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:RadioButtonList ID="RB1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RB1_SelectedIndexChanged" />
        <asp:Panel ID="Panel_havedata" runat="server" Visible="false">
            <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="true" OnRowCommand="ItemList_RowCommand" />
            <asp:Label ID="LbRecord" runat="server" />
            <asp:Label ID="CurrentPage" runat="server" />
            <asp:Label ID="TotalPage" runat="server" />
            <asp:Label ID="LbPageRecord" runat="server" />
            <asp:HyperLink ID="Linkhead" runat="server" />
            <asp:HyperLink ID="LinkPrev" runat="server" />
            <asp:HyperLink ID="LinkNext" runat="server" />
            <asp:HyperLink ID="LinkFoot" runat="server" />
        </asp:Panel>
        <asp:Panel ID="Panel_nodata" runat="server" Visible="false">
        </asp:Panel>
    </form>
</body>
</html>
