<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="hunterPage_qt.aspx.cs" Inherits="BrivaNor.lietou_Person.hunterPage_qt" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form2" runat="server">
        <p><%= model_hunterPerson.UserName %> <%= model_hunterPerson.Company %> 关注数：<%= gzDT.Rows.Count %> 下载数：<%= down.Rows.Count %> 反馈率：<%= fkl %></p>
        <table>
        <asp:Repeater ID="Hunter_Manage" runat="server">
            <ItemTemplate><tr class="item"><td><a href="/lietou_Person/lookJob_qt.aspx?id=<%# Eval("id") %>"><%# Eval("jobtitle") %></a></td><td><%# Eval("zpfrom") %></td><td><%# Eval("jobMoney") %></td><td><%# Eval("overtime") %></td></tr></ItemTemplate>
        </asp:Repeater>
        </table>
    </form>
</body>
</html>
