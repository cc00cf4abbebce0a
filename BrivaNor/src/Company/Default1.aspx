<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Default1.aspx.cs" Inherits="BrivaNor.Company_Default1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" />
        <asp:Label ID="Label2" runat="server" />
        <asp:Panel ID="guoqiPanel" runat="server">
        </asp:Panel>
        <asp:Label ID="sendypapp" runat="server" />
        <asp:Label ID="issuejob" runat="server" />
        <asp:Label ID="favocount" runat="server" />
        <asp:Label ID="qiuzhicount" runat="server" />
        <asp:Image ID="Image1" runat="server" />
        <div id="famousdiv" runat="server"></div>
        <div id="changediv" runat="server"></div>
        <asp:Repeater ID="RP_Team" runat="server">
            <ItemTemplate><div><%# Eval("team_name") %>：<%# Eval("up_money") %>点/<%# Eval("up_time") %>天 <a href="Default1.aspx?cation=<%# Eval("id") %>">升级</a></div></ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="RP_Team2" runat="server">
            <ItemTemplate><div><%# Eval("team_name") %>：<%# Eval("up_money") %>点/<%# Eval("up_time") %>天 <a href="Default1.aspx?cation=<%# Eval("id") %>">升级</a></div></ItemTemplate>
        </asp:Repeater>
    </form>
    <div>
    <%= str_famous %>
    <%= goldCount %>
    <%= str_qyimg %>
    <%= str_piczp %>
    <%= str_baofuwTime %>
    <%= str_baoTimeType %>
    <%= str_baotime %>
    <%= str_baoCount %>
    <%= str_fwTime %>
    <%= isLookGold %>
    <%= s_LookCount %>
    </div>
</body>
</html>
