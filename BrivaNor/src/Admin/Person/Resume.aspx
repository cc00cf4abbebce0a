<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Resume.aspx.cs" Inherits="BrivaNor.Admin.Person.Resume" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="searchText" runat="server" />
        <asp:Button ID="searchButton" runat="server" Text="搜索" OnClick="searchButton_Click" />
        <asp:Panel ID="Manage" runat="server">
            <table id="resumes">
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("pname") %></td><td><%# Eval("realname") %></td><td><%# Eval("Postname") %></td><td><%# Eval("status") %></td><td><a href="Resume.aspx?Action=Edit&amp;id=<%# Eval("id") %>">修改</a> <a href="Resume.aspx?Action=status&amp;Sure=1&amp;id=<%# Eval("id") %>">推荐</a> <a href="Resume.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <asp:Button ID="status_Yes" runat="server" Text="推荐通过" OnClick="ungent_Yes_Click" />
            <asp:Button ID="status_No" runat="server" Text="推荐不通过" OnClick="ungent_No_Click" />
            <asp:Button ID="del_button" runat="server" Text="删除所选" OnClick="del_button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
        <asp:Panel ID="Add" runat="server" Visible="false">
            <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="0">不限</asp:ListItem><asp:ListItem Value="1">全职</asp:ListItem><asp:ListItem Value="2">兼职</asp:ListItem><asp:ListItem Value="3">实习</asp:ListItem></asp:DropDownList>
            <asp:DropDownList ID="DropDownList2" runat="server" />
            <asp:DropDownList ID="DropDownList3" runat="server" />
            <asp:DropDownList ID="DropDownList4" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem>面议</asp:ListItem><asp:ListItem>1500以下</asp:ListItem><asp:ListItem>1500-2000</asp:ListItem><asp:ListItem>2000-3000</asp:ListItem><asp:ListItem>3000-5000</asp:ListItem><asp:ListItem>5000-8000</asp:ListItem><asp:ListItem>8000以上</asp:ListItem></asp:DropDownList>
            <asp:TextBox ID="TextBox1" runat="server" />
            <asp:TextBox ID="TextBox2" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
            <asp:Label ID="Label1" runat="server" />
        </asp:Panel>
    </form>
</body>
</html>
