<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LookNews.aspx.cs" Inherits="BrivaNor.LookNews" %>
<%@ Register Src="~/ascx/PageTop.ascx" TagPrefix="uc" TagName="ascx_PageTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop ID="PageTop" runat="server" />
        <asp:Repeater ID="news" runat="server" OnItemDataBound="news_ItemDataBound">
            <ItemTemplate>
            <h1><%# Eval("title") %></h1><div><%# Eval("AddTime", "{0:yyyy-MM-dd}") %></div><div><%# Eval("Content") %></div><div id="Admin_Manage" runat="server" visible="false"><a href="?Action=Del&id=<%# Eval("id") %>">删除</a></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="title">标题</asp:ListItem><asp:ListItem Value="content">内容</asp:ListItem></asp:DropDownList>
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:Button ID="SearchArticle_Button" runat="server" Text="搜索" OnClick="SearchArticle_Button_Click" />
        <asp:Repeater ID="RNews" runat="server">
            <ItemTemplate>
            <div><a href="/news/news.aspx?id=<%# Eval("id") %>.html"><%# Eval("title") %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="RNews2" runat="server">
            <ItemTemplate>
            <div><a href="/news/news.aspx?id=<%# Eval("id") %>.html"><%# Eval("title") %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= str_title %>
    <%= str_Order %>
    <%= str_Marquee %>
    <%= upNews %>
    <%= NextNews %>
    <%= s_style %>
    <%= fzName %>
    <%= fz_key %>
    <%= fz_de %>
    </div>
</body>
</html>
