<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="qyGoldManage.aspx.cs" Inherits="BrivaNor.Admin.qyGoldManage" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table id="ledger">
        <asp:Repeater ID="qygoldList" runat="server">
            <ItemTemplate>
                <tr><td><%# Eval("id") %></td><td><%# Eval("t2qyname") %></td><td><%# Eval("qyname") %></td><td><%# Eval("qygold") %></td><td><%# Eval("goldshow") %></td><td><%# Eval("addgoldtime") %></td></tr>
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
