<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Hunter_Company.aspx.cs" Inherits="BrivaNor.Admin.Hunter.Hunter_Company" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table id="list">
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate>
                <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("login") %></td><td><%# Eval("CompanyName") %></td><td><%# Eval("status") %></td><td><a href="javascript:post('Hunter_Company.aspx?action=shenhe', 'status=1&amp;id=<%# Eval("id") %>')">审核</a> <a href="Hunter_Company.aspx?action=dl&amp;cid=<%# Eval("id") %>">登录</a> <a href="Hunter_Company.aspx?action=edit&amp;id=<%# Eval("id") %>">修改</a> <a href="Hunter_Company.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <asp:Button ID="Button1" runat="server" Text="Button1" />
    </form>
    <script type="text/javascript">function post(u, d) { var x = new XMLHttpRequest(); x.open("POST", u); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onload = function () { alert(x.responseText); location.reload(); }; x.send(d); }</script>
    <div>
    <%= paging %>
    </div>
</body>
</html>
