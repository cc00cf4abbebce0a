<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Manage_Student.aspx.cs" Inherits="BrivaNor.School.Account.Manage_Student" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Src="LeftMenu.ascx" TagPrefix="uc" TagName="LeftMenu" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <uc:Nav ID="Nav2" runat="server" CurrentNavItem="School" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
    <form id="form1" runat="server">
    <uc:LeftMenu ID="LeftMenu1" runat="server" />
    <table>
    <asp:Repeater ID="rp_data" runat="server">
        <ItemTemplate>
        <tr class="item"><td><a href="/School/Student.aspx?id=<%# Eval("id") %>"><%# Eval("name") %></a></td><td><%# Eval("sex") %></td><td><%# Eval("zy") %></td><td><%# Eval("xl") %></td><td><%# Eval("workText") %></td><td><%# Eval("addTime") %></td>
        <td><a href="AddStudent.aspx?Action=Edit&amp;id=<%# Eval("id") %>">修改</a> <a href="Manage_Student.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
        </ItemTemplate>
    </asp:Repeater>
    </table>
    </form>
</body>
</html>
