<%@ Page Language="C#" MasterPageFile="Default.Master" AutoEventWireup="true" CodeBehind="systemMsg.aspx.cs" Inherits="BrivaNor.lietou_Company.systemMsg" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
    <asp:Repeater ID="sysMsg" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("msg") %></td><td><%# Eval("addtime") %></td><td><a href="systemMsg.aspx?action=del&amp;id=<%# Eval("id") %>">删除</a></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <div><%= paging %></div>
</asp:Content>
