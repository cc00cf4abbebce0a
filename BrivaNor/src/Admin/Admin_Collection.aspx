<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_Collection1.aspx.cs" Inherits="BrivaNor.Admin.Admin_Collection1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div id="manage" runat="server">
        <p><a href="Admin_Collection_Job.aspx">添加采集</a></p>
        <table id="rules">
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
                <tr><td><%# Eval("id") %></td><td><%# Eval("PageName") %></td><td><%# Eval("type") %></td><td><%# Eval("NumStart") %></td><td><%# Eval("NumCount") %></td><td><%# actionUrl() %> <a href="Admin_Collection.aspx?Action=bate&amp;id=<%# Eval("id") %>">源代码</a> <a href="Admin_Collection_Job.aspx?Action=edit&amp;id=<%# Eval("id") %>">修改</a> <a href="Admin_Collection_Job.aspx?Action=del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <div id="paging" runat="server"></div>
        </div>
        <div id="bate" runat="server" visible="false">
        <asp:TextBox ID="BateHTML" runat="server" TextMode="MultiLine" />
        </div>
    </form>
    <div>
    <%= type %>
    </div>
</body>
</html>
