<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_School_Message.aspx.cs" Inherits="BrivaNor.Admin.Admin_School_Message" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="Manage" runat="server" Visible="false">
            <asp:TextBox ID="searchText" runat="server" />
            <table id="messages">
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("t1id") %>" /></td><td><%# Eval("t1id") %></td><td><%# Eval("sl_title") %></td><td><%# Eval("t2slname") %></td><td><%# Eval("sl_time") %></td><td><a href="Admin_School_Message.aspx?Action=Edit&amp;id=<%# Eval("t1id") %>">修改</a> <a href="Admin_School_Message.aspx?Action=Del&amp;id=<%# Eval("t1id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <asp:Button ID="del_button" runat="server" Text="删除所选" OnClick="del_button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
        <asp:Panel ID="EditMessage" runat="server" Visible="false">
            <asp:TextBox ID="message_title" runat="server" />
            <asp:DropDownList ID="TitleColor" runat="server"><asp:ListItem Value="">默认</asp:ListItem><asp:ListItem Value="red">红色</asp:ListItem><asp:ListItem Value="blue">蓝色</asp:ListItem></asp:DropDownList>
            <asp:TextBox ID="message_Content" runat="server" />
            <asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
        </asp:Panel>
    </form>
</body>
</html>
