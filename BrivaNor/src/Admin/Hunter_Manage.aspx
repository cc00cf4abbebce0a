<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Hunter_Manage.aspx.cs" Inherits="BrivaNor.Admin_Hunter_Manage" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:RadioButtonList ID="RB1" runat="server" AutoPostBack="true" RepeatDirection="Horizontal"><asp:ListItem>申请猎头</asp:ListItem><asp:ListItem>猎头中</asp:ListItem><asp:ListItem Selected="True">全部</asp:ListItem></asp:RadioButtonList>
        <table id="hunts">
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
                <tr><td><%# Eval("id") %></td><td><%# Eval("jobclass") %></td><td><%# Eval("jobtitle") %></td><td><%# Eval("CompanyName") %></td><td><%# Eval("isPast") %></td><td><a href="Hunter_Manage.aspx?Action=hunter&amp;id=<%# Eval("id") %>">切换状态</a> <a href="Hunter_Manage.aspx?Action=Edit&amp;id=<%# Eval("id") %>&amp;pname=<%# Eval("pname") %>">修改</a> <a href="Hunter_Manage.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <div id="paging" runat="server"></div>
    </form>
</body>
</html>
