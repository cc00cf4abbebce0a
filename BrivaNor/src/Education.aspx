<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Education.aspx.cs" Inherits="BrivaNor.Education" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>学历层次管理</title>
</head>
<body>
    <form id="form1" runat="server"></form>
    <form id="edu" method="post" action="Education.aspx?action=edit">
        <table>
            <tr><th>编号</th><th>学历</th><th>积分</th></tr>
            <asp:Repeater ID="eduRP" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="hidden" name="id[]" value="<%# Eval("id") %>" /><%# Eval("id") %></td>
                        <td><input type="text" name="eduname[]" value="<%# Eval("name") %>" /></td>
                        <td><input type="text" name="eduint[]" value="<%# Eval("integral") %>" /></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <input type="submit" value="保存" />
    </form>
</body>
</html>
