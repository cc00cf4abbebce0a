<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_SearchArticle.aspx.cs" Inherits="BrivaNor.Admin.Admin_SearchArticle" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="searchArticle" runat="server" />
        <asp:Button ID="Search_Button" runat="server" Text="搜索" OnClick="Search_Button_Click" />
        <table id="articles">
        <asp:Repeater ID="Manage_News" runat="server">
            <ItemTemplate>
                <tr><td><asp:CheckBox ID="CheckBox1" runat="server" ToolTip='<%# Eval("id") %>' /></td><td><%# Eval("id") %></td><td><%# Eval("Title") %></td><td><%# Eval("AddTime") %></td><td><a href="Admin_Article.aspx?Action=Edit&amp;id=<%# Eval("id") %>">修改</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <asp:Button ID="DelNews_Button" runat="server" Text="删除所选" OnClick="DelNews_Button_Click" />
        <div id="paging" runat="server"></div>
    </form>
    <div>
    <%= s_cook %>
    </div>
</body>
</html>
