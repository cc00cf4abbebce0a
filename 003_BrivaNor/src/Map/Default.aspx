<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Map.Default" %>
<%@ Register Src="~/UC/Common/TopBar.ascx" TagPrefix="uc" TagName="TopBar" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:TopBar ID="TopBar1" runat="server" />
        <uc:Nav ID="Nav1" runat="server" />
        <uc:DropDownList ID="KeyType" runat="server" />
        <asp:Repeater ID="rp_Filter_Salary" runat="server">
            <ItemTemplate>
            <a href="?salary=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_Filter_Exp" runat="server">
            <ItemTemplate>
            <a href="?exp=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_Filter_Edu" runat="server">
            <ItemTemplate>
            <a href="?edu=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_Filter_JobType" runat="server">
            <ItemTemplate>
            <a href="?job=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
