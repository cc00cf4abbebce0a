<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="News.aspx.cs" Inherits="BrivaNor.M.News.News" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div><a href="/m/news/list.aspx"><%= ClassName %></a></div>
    <asp:Repeater ID="news" runat="server">
        <ItemTemplate>
            <h1><%= NewsTitle %></h1>
            <div><%# Eval("AddTime", "{0:yyyy-MM-dd}") %> <%# Eval("ArticleFromName") %> 阅读 <%# Eval("LookCount") %></div>
            <div><%# Eval("Content") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <div><%= upNews %></div>
    <div><%= NextNews %></div>
    <h2><%= ClassName %></h2>
    <asp:Panel ID="Panel_data" runat="server">
    <asp:Repeater ID="rp_news" runat="server">
        <ItemTemplate>
            <div><a href="/m/news/news.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    </asp:Panel>
</asp:Content>
