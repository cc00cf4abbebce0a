<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="JobFair.ascx.cs" Inherits="BrivaNor.ascx.JobFair" %>

<asp:Repeater ID="From_RP" runat="server">
    <ItemTemplate>
    </ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="banner_ad" runat="server">
    <ItemTemplate>
    </ItemTemplate>
</asp:Repeater>
<div>
<%= Top_GG %>
<%= top_img %>
<%= _cookies %>
<%= _host %>
</div>
