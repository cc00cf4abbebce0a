<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_Company_Reg.aspx.cs" Inherits="BrivaNor.Admin.Admin_Company_Reg" %>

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
            <table id="list">
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("qyname") %></td><td><%# showsj() %></td><td><a href="Admin_Company_Reg.aspx?Action=Edit&amp;id=<%# Eval("id") %>">修改</a> <a href="Admin_Company_Reg.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <div id="paging" runat="server"></div>
            <asp:Button ID="del_Button" runat="server" Text="删除所选" OnClick="del_Button_Click" />
        </asp:Panel>
        <asp:Panel ID="EditPwd" runat="server" Visible="false">
            <asp:Label ID="Label1" runat="server" />
            <asp:Label ID="Label2" runat="server" />
            <asp:TextBox ID="tb_question" runat="server" />
            <asp:TextBox ID="answer" runat="server" />
            <asp:TextBox ID="TextBox2" runat="server" />
            <asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
        </asp:Panel>
    </form>
</body>
</html>
