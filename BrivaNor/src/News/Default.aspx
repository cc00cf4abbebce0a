<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.News.Default" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/News/UC/TopNews.ascx" TagPrefix="uc" TagName="TopNews" %>
<%@ Register Src="~/UC/AD/FastAD.ascx" TagPrefix="uc" TagName="FastAD" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:Nav ID="Nav1" runat="server" />
    <asp:Repeater ID="rp_slider_nums" runat="server">
        <ItemTemplate>
            <span><%# Container.ItemIndex + 1 %></span>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rp_slider" runat="server">
        <ItemTemplate>
            <a href="<%# Eval("Go_URL") %>"><%# Eval("Title") %></a>
        </ItemTemplate>
    </asp:Repeater>
    <asp:HyperLink ID="link_top1" runat="server" />
    <asp:Repeater ID="rp_news_top_2_5" runat="server">
        <ItemTemplate>
            <div><a href="/news/news.aspx?id=<%# Eval("ID") %>.html"><%# Eval("Title") %></a> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rp_news_top_6_9" runat="server">
        <ItemTemplate>
            <div><a href="/news/news.aspx?id=<%# Eval("ID") %>.html"><%# Eval("Title") %></a> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <uc:TopNews ID="TopNews1" runat="server" PopNum="10" />
    <uc:FastAD ID="FastAD1" runat="server" AdTypeID="2" ClassName="ad" />
    <asp:Repeater ID="rp_news" runat="server">
        <ItemTemplate>
            <a href="/news/list.aspx?id=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
    </asp:Repeater>
    <uc:FastAD ID="FastAD2" runat="server" AdTypeID="3" ClassName="ad" />
</body>
</html>
