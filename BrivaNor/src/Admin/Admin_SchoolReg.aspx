<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_SchoolReg.aspx.cs" Inherits="BrivaNor.Admin.Admin_SchoolReg" %>

<!DOCTYPE html>
<html>
<head runat="server">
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
                    <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("slname") %></td><td><%# Eval("slemail") %></td><td><%# showsj() %></td><td><a href="Admin_SchoolReg.aspx?Action=Edit&amp;id=<%# Eval("id") %>">改密码</a> <a href="Admin_School_Basemeans.aspx?Action=dl&amp;slname=<%# Server.UrlEncode(Eval("slname").ToString()) %>">登录</a> <a href="Admin_SchoolReg.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <asp:Button ID="del_button" runat="server" Text="删除所选" OnClick="del_button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
        <asp:Panel ID="EditPwd" runat="server" Visible="false">
            <asp:Label ID="Label1" runat="server" />
            <asp:TextBox ID="TextBox1" runat="server" />
            <asp:TextBox ID="TextBox2" runat="server" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox2" ControlToCompare="TextBox1" ErrorMessage="*" />
            <asp:Button ID="Button2" runat="server" Text="修改密码" OnClick="Button2_Click" />
        </asp:Panel>
    </form>
</body>
</html>
