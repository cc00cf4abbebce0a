<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompanyGoldManage.aspx.cs" Inherits="BrivaNor.Admin.Money.CompanyGoldManage" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        充值：<asp:Label ID="l_add_amount_total" runat="server" />
        消费：<asp:Label ID="l_cost_amount_total" runat="server" />
        余额：<asp:Label ID="l_remain_amount_total" runat="server" />
        <table id="ledger">
        <asp:Repeater ID="qygoldList" runat="server">
            <ItemTemplate>
                <tr><td><%# Eval("id") %></td><td><%# Eval("CompanyName") %></td><td><%# Eval("qyname") %></td><td><%# Eval("IsAddMoney") %></td><td><%# Eval("Amount") %></td><td><%# Eval("RemainAmount") %></td><td><%# Eval("goldshow") %></td><td><%# Eval("addgoldtime") %></td><td><a href="CompanyGoldManage.aspx?pname=<%# Eval("qyname") %>">明细</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <div id="paging" runat="server"></div>
    </form>
    <div>
    <%= adminlogName %>
    </div>
</body>
</html>
