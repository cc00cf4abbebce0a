<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_Person_info2.aspx.cs" Inherits="BrivaNor.Admin.Admin_Person_info2" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table id="list">
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
                <tr><td><%# Eval("id") %></td><td><%# Eval("pname") %></td><td><%# Eval("prealname") %></td><td><a href="Admin_Person_info.aspx?Action=Edit&amp;id=<%# Eval("id") %>">修改</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <div id="paging" runat="server"></div>
    </form>
</body>
</html>
