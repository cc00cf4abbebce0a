<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="../ascx_PageTop.ascx.cs" Inherits="BrivaNor.ascx_PageTop" %>

<asp:Repeater ID="banner_ad" runat="server">
    <ItemTemplate>
    </ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="From_RP" runat="server">
    <ItemTemplate>
    </ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="HotSearch" runat="server">
    <ItemTemplate>
    </ItemTemplate>
</asp:Repeater>
<asp:Button ID="P_Button" runat="server" Text="P_Button" OnClick="P_Button_Click" />
<asp:Button ID="C_Button" runat="server" Text="C_Button" OnClick="C_Button_Click" />
<div>
<%= _cookies %>
<%= _host %>
<%= Top_GG %>
<%= top_img %>
<%= _phone %>
</div>
