<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="news_all.aspx.cs" Inherits="BrivaNor.newsall" %>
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
        <asp:TreeView ID="TreeView1" runat="server" />
        <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="title">标题</asp:ListItem><asp:ListItem Value="content">内容</asp:ListItem></asp:DropDownList>
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:Button ID="SearchArticle_Button" runat="server" Text="搜索" OnClick="SearchArticle_Button_Click" />
        <asp:Repeater ID="lefttop" runat="server">
            <ItemTemplate>
            <div><a href="/news/news.aspx?id=<%# Eval("id") %>.html"><%# Eval("title") %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="lefttop2" runat="server">
            <ItemTemplate>
            <div><a href="/news/news.aspx?id=<%# Eval("id") %>.html"><%# Eval("title") %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:DataList ID="NewsClass" runat="server" OnItemDataBound="NewsClass_ItemDataBound">
            <ItemTemplate>
            <h3><a href="/news/list.aspx?id=<%# Eval("id") %>"><%# Eval("Article_Class_Name") %></a></h3><asp:Repeater ID="NewsChild" runat="server"><ItemTemplate><div><a href="/news/news.aspx?id=<%# Eval("id") %>.html"><%# Eval("title") %></a></div></ItemTemplate></asp:Repeater>
        </ItemTemplate>
        </asp:DataList>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= s_style %>
    <%= fzclass %>
    <%= quest %>
    <%= fzName %>
    <%= fz_key %>
    <%= fz_de %>
    </div>
</body>
</html>
