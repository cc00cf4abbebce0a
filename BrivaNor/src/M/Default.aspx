<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Default" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div>
        <a href="/m/persondh/latest.aspx">最新职位</a> <a href="/m/persondh/search.aspx">搜索职位</a>
        <a href="/m/news/default.aspx">新闻</a> <a href="/m/jobfair/default.aspx">招聘会</a> <a href="/m/login.aspx">登录</a>
    </div>
    <asp:Repeater ID="rp_sliders" runat="server">
        <ItemTemplate>
            <a href="<%# Eval("Go_URL") %>"><img src="<%# Eval("Img_URL") %>" alt="<%# Eval("Alt") %>" /><%# Eval("Title") %></a>
        </ItemTemplate>
    </asp:Repeater>
    <h2>热门职位</h2>
    <asp:Repeater ID="rp_hot_jobs" runat="server">
        <ItemTemplate>
            <div class="hot_job"><a href="/m/persondh/latest.aspx?job=<%# Eval("id") %>"><%# Eval("name") %></a>
                <div class="row1 cf"><%# GetJobTreeItems(Eval("id")) %></div>
            </div>
        </ItemTemplate>
    </asp:Repeater>
    <h2>招聘会</h2>
    <asp:Repeater ID="rp_jobfair" runat="server">
        <ItemTemplate>
            <div><a href="/m/jobfair/details.aspx?id=<%# Eval("id") %>"><%# Eval("title") %></a> <%# Eval("StartDate", "{0:yyyy-MM-dd}") %> <%# Eval("status") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <h2>新闻</h2>
    <asp:Repeater ID="rp_news_1" runat="server">
        <ItemTemplate>
            <div><a href="/m/news/news.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rp_news_2" runat="server">
        <ItemTemplate>
            <div><a href="/m/news/news.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rp_news_3" runat="server">
        <ItemTemplate>
            <div><a href="/m/news/news.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <h2>培训</h2>
    <asp:Repeater ID="rp_peixun" runat="server">
        <ItemTemplate>
            <div><a href="/m/news/news.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
</asp:Content>
