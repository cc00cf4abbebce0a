<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="News.aspx.cs" Inherits="BrivaNor.News.News" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Src="~/News/UC/TopNews.ascx" TagPrefix="uc" TagName="TopNews" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Nav ID="Nav1" runat="server" />
        <uc:HotPosts ID="HotPosts1" runat="server" />
        <asp:Repeater ID="news" runat="server" OnItemDataBound="news_ItemDataBound">
            <ItemTemplate>
            <h1><%# Eval("title") %></h1><div><%# Eval("AddTime", "{0:yyyy-MM-dd}") %> <%# Eval("ArticleFromName") %> <%# Eval("LookCount") %></div><div><%# Eval("Content") %></div><div id="Admin_Manage" runat="server" visible="false"><a href="?Action=Del&id=<%# Eval("id") %>">删除</a></div>
        </ItemTemplate>
        </asp:Repeater>
        <uc:TopNews ID="TopNews1" runat="server" PopNum="10" />
        <uc:TopNews ID="TopNews2" runat="server" PopNum="10" />
    </form>
    <div>
    <%= str_title %>
    <%= str_Order %>
    <%= str_Marquee %>
    <%= upNews %>
    <%= NextNews %>
    <%= fzName %>
    <%= fz_key %>
    <%= fz_de %>
    <%= ClassName %>
    </div>
</body>
</html>
