<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Account.aspx.cs" Inherits="BrivaNor.Admin.Person.Account" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="Manage" runat="server">
            <asp:TextBox ID="searchText" runat="server" AutoPostBack="true" />
            <table id="accounts">
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("username") %></td><td><%# Server.HtmlEncode(Eval("realname").ToString()) %></td><td><%# Eval("regtime") %></td><td><%# Eval("audit") %></td><td><a href="Account.aspx?Action=Edit&amp;id=<%# Eval("id") %>">改密码</a> <a href="Account.aspx?action=audit&amp;audit=1&amp;id=<%# Eval("id") %>">审核</a> <a href="Account.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <asp:Button ID="del_button" runat="server" Text="删除所选" OnClick="del_button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
        <asp:Panel ID="EditPwd" runat="server" Visible="false">
            <asp:Label ID="Label1" runat="server" />
            <asp:Label ID="Label2" runat="server" />
            <asp:TextBox ID="TextBox1" runat="server" />
            <asp:TextBox ID="TextBox2" runat="server" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox2" ControlToCompare="TextBox1" ErrorMessage="*" />
            <asp:Button ID="Button2" runat="server" Text="修改密码" OnClick="Button2_Click" />
        </asp:Panel>
    </form>
    <div>
    <%= promoteNum %>
    </div>
</body>
</html>
