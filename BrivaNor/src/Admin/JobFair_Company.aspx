<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JobFair_Company.aspx.cs" Inherits="BrivaNor.Admin.JobFair_Company" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="JobFair_AddCompany.aspx?type=<%= Server.UrlEncode(q("id")) %>">添加展位</a> <a href="JobFair_Add.aspx?Action=Edit&amp;id=<%= Server.UrlEncode(q("id")) %>">修改招聘会</a></p>
        <table id="booths">
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
                <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("ccid") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("ccname") %></td><td><%# Eval("zwid") %></td><td><%# Eval("qyName") %></td><td><%# Eval("lxr") %></td><td><%# Eval("mobile") %></td><td><%# Eval("zpzw") %></td><td><%# Eval("isPast") %></td><td><a href="JobFair_AddCompany.aspx?Action=Edit&amp;id=<%# Eval("id") %>&amp;type=<%# Eval("ccid") %>">修改</a> <a href="JobFair_AddCompany.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <asp:Button ID="Button2" runat="server" Text="删除选中的招聘会" OnClick="Button2_Click" />
        <div id="paging" runat="server"></div>
    </form>
</body>
</html>
