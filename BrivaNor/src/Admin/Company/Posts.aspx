<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Posts.aspx.cs" Inherits="BrivaNor.Admin.Company.Posts" %>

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
            <asp:Button ID="searchButton" runat="server" Text="搜索" OnClick="searchButton_Click" />
            <table id="posts">
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("zpzw") %></td><td><%# Eval("CompanyName") %></td><td><%# urgentHtml() %></td><td><%# hotHtml() %></td><td><%# HeightHtml() %></td><td><a href="Posts.aspx?Action=Edit&amp;postid=<%# Eval("id") %>&amp;pname=<%# Eval("CompanyPName") %>">修改</a> <a href="Posts.aspx?Action=urgent&amp;Sure=1&amp;id=<%# Eval("id") %>">紧急</a> <a href="Posts.aspx?Action=Hot&amp;Sure=1&amp;id=<%# Eval("id") %>">热门</a> <a href="Posts.aspx?Action=Height&amp;Sure=1&amp;id=<%# Eval("id") %>">高薪</a> <a href="Posts.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <asp:Button ID="ungent_Yes" runat="server" Text="紧急通过" OnClick="ungent_Yes_Click" />
            <asp:Button ID="ungent_No" runat="server" Text="紧急不通过" OnClick="ungent_No_Click" />
            <asp:Button ID="height_Yes" runat="server" Text="高薪通过" OnClick="height_Yes_Click" />
            <asp:Button ID="height_No" runat="server" Text="高薪不通过" OnClick="height_No_Click" />
            <asp:Button ID="hot_Yes" runat="server" Text="热门通过" OnClick="hot_Yes_Click" />
            <asp:Button ID="hot_No" runat="server" Text="热门不通过" OnClick="hot_No_Click" />
            <asp:Button ID="del_button" runat="server" Text="删除所选" OnClick="del_button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
        <asp:Panel ID="Add" runat="server" Visible="false">
            <asp:Label ID="zpzw_Lable" runat="server" />
            <asp:RadioButtonList ID="RadioButtonList1" runat="server" />
            <asp:TextBox ID="TextBox1" runat="server" />
            <asp:RadioButtonList ID="RadioButtonList2" runat="server" />
            <asp:TextBox ID="TextBox2" runat="server" />
            <asp:TextBox ID="TextBox3" runat="server" />
            <asp:TextBox ID="TextBox4" runat="server" />
            <asp:DropDownList ID="DropDownList2" runat="server" />
            <asp:DropDownList ID="DropDownList3" runat="server" />
            <asp:DropDownList ID="DropDownList4" runat="server" />
            <asp:RadioButtonList ID="RadioButtonList3" runat="server" />
            <asp:DropDownList ID="DropDownList5" runat="server" />
            <asp:TextBox ID="TextBox5" runat="server" />
            <asp:Label ID="dq_Lable" runat="server" />
            <asp:DropDownList ID="DropDownList7" runat="server" />
            <asp:TextBox ID="TextBox6" runat="server" />
            <asp:TextBox ID="TextBox7" runat="server" />
            <asp:TextBox ID="TextBox8" runat="server" />
            <asp:TextBox ID="TextBox9" runat="server" />
            <asp:TextBox ID="TextBox10" runat="server" />
            <asp:TextBox ID="TextBox11" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
            <asp:Label ID="Label1" runat="server" />
        </asp:Panel>
    </form>
</body>
</html>
