<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ListToolbar.ascx.cs" Inherits="BrivaNor.CompanyDH.UC.ListToolbar" %>

<asp:Repeater ID="rp_OrderBy" runat="server">
    <ItemTemplate>
            <a href="?order=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
</asp:Repeater>
