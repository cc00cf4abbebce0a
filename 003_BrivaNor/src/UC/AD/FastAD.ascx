<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FastAD.ascx.cs" Inherits="BrivaNor.UC.AD.FastAD" %>

<asp:Repeater ID="rp_ads" runat="server">
    <ItemTemplate>
    </ItemTemplate>
</asp:Repeater>
