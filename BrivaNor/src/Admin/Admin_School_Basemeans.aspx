<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_School_Basemeans.aspx.cs" Inherits="BrivaNor.Admin.Admin_School_Basemeans" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="Manage" runat="server">
            <asp:TextBox ID="searchText" runat="server" />
            <table id="schools">
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("sllogname") %></td><td><%# Eval("slname") %></td><td><%# Eval("imgIsPast") %></td><td><%# Eval("vipIsPast") %></td><td><a href="Admin_School_Basemeans.aspx?Action=dl&amp;slname=<%# Server.UrlEncode(Eval("sllogname").ToString()) %>">登录</a> <a href="Admin_School_Basemeans.aspx?Action=APic1&amp;id=<%# Eval("id") %>">通过图招</a> <a href="Admin_School_Basemeans.aspx?Action=VipIsPast1&amp;id=<%# Eval("id") %>">通过审核</a> <a href="Admin_School_Basemeans.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <asp:Button ID="del_button" runat="server" Text="删除所选" OnClick="del_button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
    </form>
</body>
</html>
