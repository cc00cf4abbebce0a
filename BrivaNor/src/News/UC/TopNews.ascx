<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TopNews.ascx.cs" Inherits="BrivaNor.News.UC.TopNews" %>

<asp:Repeater ID="rp_news" runat="server">
    <ItemTemplate>
            <div><a href="/news/news.aspx?id=<%# Eval("ID") %>.html"><%# Eval("Title") %></a> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
</asp:Repeater>
