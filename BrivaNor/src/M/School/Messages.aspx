<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Messages.aspx.cs" Inherits="BrivaNor.M.School.Messages" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Repeater ID="rp_news" runat="server">
        <ItemTemplate>
            <div><a href="/m/school/message.aspx?id=<%# Eval("id") %>"><%# Eval("sl_title") %></a> <%# Eval("sl_time", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:MobilePager ID="Pager1" runat="server" />
</asp:Content>
