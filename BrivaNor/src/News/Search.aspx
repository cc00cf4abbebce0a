<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Search.aspx.cs" Inherits="BrivaNor.News.Search" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>
<%@ Register Src="~/News/UC/TopNews.ascx" TagPrefix="uc" TagName="TopNews" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:Nav ID="Nav1" runat="server" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
    <asp:Panel ID="Panel_data" runat="server">
    </asp:Panel>
    <asp:Repeater ID="rp_news" runat="server">
        <ItemTemplate>
            <div><a href="/news/news.aspx?id=<%# Eval("ID") %>.html"><%# Eval("Title") %></a> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:Pager ID="Pager1" runat="server" />
    <asp:Panel ID="Panel_nodata" runat="server">
    </asp:Panel>
    <uc:TopNews ID="TopNews1" runat="server" PopNum="10" />
    <uc:TopNews ID="TopNews2" runat="server" PopNum="10" />
    <div>
    <%= ClassName %>
    </div>
</body>
</html>
