<%@ Page Language="C#" MasterPageFile="Default.Master" AutoEventWireup="true" CodeBehind="yuangongList.aspx.cs" Inherits="BrivaNor.lietou_Company.yuangongList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <form method="get" action="yuangongList.aspx"><input type="text" name="key" /> <input type="hidden" name="status" value="<%= HttpUtility.HtmlAttributeEncode(Request.QueryString["status"] ?? "") %>" /> <input type="submit" value="search" /></form>
    <table>
    <asp:Repeater ID="rpList" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("id") %></td><td><%# Eval("username") %></td><td><%# Eval("phone") %></td><td><%# Eval("sure") %></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <div><%= paging %> <%= _url %></div>
</asp:Content>
