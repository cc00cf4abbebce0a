<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="hunterindex.aspx.cs" Inherits="BrivaNor.hunterindex" %>
<%@ Register Src="~/ascx/PageTop.ascx" TagPrefix="uc" TagName="PageTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="PageFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>猎头职位 - <%= Application["PageTitle"] %></title>
    <link href="<%= s_style %>/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <asp:Panel ID="gifpanel" runat="server">猎头服务介绍</asp:Panel>
        <asp:Panel ID="show" runat="server">
            <h2>猎头职位</h2>
            <table>
                <asp:Repeater ID="R1" runat="server">
                    <ItemTemplate>
                        <tr><td><%# Eval("jobtitle") %></td><td><%# Eval("jobclass") %></td><td><%# Eval("jobfrom") %></td><td><%# Eval("jobmoney") %></td><td><%# Eval("jobxl") %></td><td><%# Eval("endtime") %></td></tr>
                    </ItemTemplate>
                </asp:Repeater>
            </table>
            共<asp:Label ID="LbRecord" runat="server" />条 每页<asp:Label ID="LbPageRecord" runat="server" />条
            第<asp:Label ID="CurrentPage" runat="server" />/<asp:Label ID="TotalPage" runat="server" />页
            <asp:HyperLink ID="Linkhead" runat="server" Text="首页" />
            <asp:HyperLink ID="LinkPrev" runat="server" Text="上一页" />
            <asp:HyperLink ID="LinkNext" runat="server" Text="下一页" />
            <asp:HyperLink ID="LinkFoot" runat="server" Text="尾页" />
        </asp:Panel>
        <uc:PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
