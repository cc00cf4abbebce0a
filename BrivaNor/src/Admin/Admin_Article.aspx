<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Article.aspx.cs" Inherits="BrivaNor.Admin_Admin_Article" ValidateRequest="false" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="top_GG" runat="server" Visible="false">
            <textarea id="editor_GG" runat="server"></textarea>
            <asp:Button ID="top_GG_Button" runat="server" Text="保存公告" OnClick="top_GG_Button_Click" />
        </asp:Panel>
        <asp:Panel ID="Add" runat="server" Visible="false">
            栏目：<asp:DropDownList ID="Add_DDL" runat="server" />
            地区：<asp:DropDownList ID="ArticleFrom" runat="server" />
            颜色：<asp:DropDownList ID="TitleColor" runat="server"><asp:ListItem Value="">默认</asp:ListItem><asp:ListItem Value="red">红色</asp:ListItem><asp:ListItem Value="blue">蓝色</asp:ListItem></asp:DropDownList>
            标题：<asp:TextBox ID="Add_Title" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="Add_Title" ErrorMessage="*" />
            作者：<asp:TextBox ID="Add_User" runat="server" />
            来源：<asp:TextBox ID="Add_laiyuan" runat="server" />
            时间：<asp:TextBox ID="Add_Time" runat="server" />
            <textarea id="Article_Text" runat="server"></textarea>
            <label><input type="checkbox" name="top_checkbox" value="1" />置顶</label>
            <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
        </asp:Panel>
        <asp:Panel ID="Manage_Article" runat="server">
            <asp:DropDownList ID="DDL_Look" runat="server" />
            <asp:Button ID="Look_NewsType" runat="server" Text="查看" OnClick="Look_NewsType_Click" />
            <asp:TextBox ID="SearchText" runat="server" />
            <asp:Button ID="Search_Button" runat="server" Text="搜索" OnClick="Search_Button_Click" />
            <p><a href="Admin_Article.aspx?Action=Add">添加文章</a></p><table id="articles">
            <asp:Repeater ID="Manage_News" runat="server">
                <ItemTemplate>
                    <tr><td><asp:CheckBox ID="CheckBox1" runat="server" ToolTip='<%# Eval("id") %>' /></td><td><%# Eval("id") %></td><td><%# Eval("Title") %></td><td><%# Eval("ArticleFromName") %></td><td><%# Eval("AddTime") %></td><td><a href="Admin_Article.aspx?Action=Edit&amp;id=<%# Eval("id") %>">修改</a> <a href="Admin_Article.aspx?Action=CrHTML&amp;id=<%# Eval("id") %>">生成HTML</a> <a href="<%# Eval("AddHTMLUrl") %>" target="_blank">查看</a> <a href="Admin_Article.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <asp:Button ID="CRHTML_Button" runat="server" Text="生成HTML" OnClick="CRHTML_Button_Click" />
            <asp:Button ID="DelNews_Button" runat="server" Text="删除选中" OnClick="DelNews_Button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
    </form>
    <div>
    <%= _top %>
    <%= _marquee %>
    </div>
</body>
</html>
