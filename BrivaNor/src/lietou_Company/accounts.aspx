<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="accounts.aspx.cs" Inherits="BrivaNor.lietou_Company.accounts" %>
<%@ Register Src="ascx/dh.ascx" TagPrefix="uc" TagName="dh" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:dh ID="dh_child" runat="server" />
    <p><%= gs.CompanyName %> <a href="addaccounts.aspx">添加子账户</a></p>
    <table id="myself">
    <asp:Repeater ID="myself" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("CompanyName") %></td><td><%# Eval("login") %></td><td><%# Eval("RemainAmount") %></td><td><%# Eval("HunterGold") %></td><td><a href="moneyList.aspx">资产记录</a></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <table id="myCreate">
    <asp:Repeater ID="myCreate" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("CompanyName") %></td><td><%# Eval("login") %></td><td><%# Eval("lxr") %></td><td><%# Eval("phone") %></td><td><%# moneyManage()[1] %></td><td><%# moneyManage()[0] %></td><td><a href="addaccounts.aspx?action=edit&amp;id=<%# Eval("id") %>">修改</a></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
</body>
</html>
