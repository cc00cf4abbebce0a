<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.HRTool.Default" %>
<%@ Register Src="~/UC/Common/TopBar.ascx" TagPrefix="uc" TagName="TopBar" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:TopBar ID="TopBar1" runat="server" />
    <uc:Nav ID="Nav" runat="server" />
    <asp:Repeater ID="Repeater1" runat="server">
        <ItemTemplate>
            <div><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater2" runat="server">
        <ItemTemplate>
            <div><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater3" runat="server">
        <ItemTemplate>
            <div><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater4" runat="server">
        <ItemTemplate>
            <div><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater5" runat="server">
        <ItemTemplate>
            <div><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater6" runat="server">
        <ItemTemplate>
            <div><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater7" runat="server">
        <ItemTemplate>
            <div><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater8" runat="server">
        <ItemTemplate>
            <div><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater9" runat="server">
        <ItemTemplate>
            <div><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater10" runat="server">
        <ItemTemplate>
            <div><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
</body>
</html>
