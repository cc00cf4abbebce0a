<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.News.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h1><%= ClassName %></h1>
    <asp:Panel ID="Panel_data" runat="server">
    <asp:Repeater ID="rp_news" runat="server">
        <ItemTemplate>
            <div><a href="/m/news/news.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:MobilePager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">暂无新闻</asp:Panel>
</asp:Content>
