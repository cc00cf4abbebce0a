<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="indexservicePage.aspx.cs" Inherits="BrivaNor.Admin.indexservicePage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>首页服务链接</title>
</head>
<body>
    <form id="form1" runat="server"></form>
    <form id="services" method="post" action="indexservicePage.aspx?action=write">
        <table>
            <tr><th>编号</th><th>标题</th><th>地址</th></tr>
            <asp:Repeater ID="Manage_discuss" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="hidden" name="id[]" value="<%# Eval("id") %>" /><%# Eval("id") %></td>
                        <td><input type="text" name="title[]" value="<%# Eval("title") %>" /></td>
                        <td><input type="text" name="url[]" value="<%# Eval("url") %>" /></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <input type="submit" value="保存" />
    </form>
</body>
</html>
