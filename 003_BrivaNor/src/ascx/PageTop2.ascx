<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="../ascx_PageTop2.ascx.cs" Inherits="BrivaNor.ascx_PageTop2" %>

<asp:Repeater ID="banner_ad" runat="server">
    <ItemTemplate>
    </ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="From_RP" runat="server">
    <ItemTemplate>
    </ItemTemplate>
</asp:Repeater>
<div>
<%= _host %>
<%= top_img %>
</div>
