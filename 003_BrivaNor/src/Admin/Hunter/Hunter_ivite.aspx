<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Hunter_ivite.aspx.cs" Inherits="BrivaNor.Admin.Hunter.Hunter_invite" %>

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
                <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("zpzw") %></td><td><%# Eval("ispast") %></td><td><a href="Hunter_ivite.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <asp:Button ID="Button1" runat="server" Text="Button1" />
    </form>
    <div>
    <%= paging %>
    </div>
</body>
</html>
