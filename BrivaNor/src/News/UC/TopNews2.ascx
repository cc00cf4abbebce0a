<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TopNews2.ascx.cs" Inherits="BrivaNor.News.UC.TopNews2" %>

<asp:HyperLink ID="link_top1" runat="server" />
<asp:Label ID="l_desp" runat="server" />
<asp:Repeater ID="rp_news" runat="server">
    <ItemTemplate>
            <div><a href="/news/news.aspx?id=<%# Eval("ID") %>.html"><%# Eval("Title") %></a> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
</asp:Repeater>
