<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Map.aspx.cs" Inherits="BrivaNor.CompanyDH.Map" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/CompanyDH/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:Nav ID="Nav1" runat="server" />
    <uc:SubNav ID="SubNav1" runat="server" />
    <asp:Repeater ID="rp_trade_tree" runat="server">
        <ItemTemplate>
            <a href="/companydh/latest.aspx?trade=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
    </asp:Repeater>
    <div>
    <%= JobsLinksHtml %>
    </div>
</body>
</html>
