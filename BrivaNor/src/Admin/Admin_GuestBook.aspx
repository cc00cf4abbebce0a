<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_GuestBook.aspx.cs" Inherits="BrivaNor.Admin.Admin_GuestBook" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table id="messages">
        <asp:Repeater ID="ManageGuest" runat="server">
            <ItemTemplate>
                <tr><td><input type="checkbox" name="Checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("username") %></td><td><%# Eval("qyname") %></td><td><%# Eval("neirong") %></td><td><%# Eval("huifu") %></td><td><%# Eval("addtime") %></td><td><a href="Admin_GuestBook.aspx?Action=Del&amp;Checkbox=<%# Eval("id") %>">删除</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <div id="pading" runat="server"></div>
        <asp:Button ID="Button1" runat="server" Text="删除选中" OnClick="Button1_Click" />
    </form>
</body>
</html>
