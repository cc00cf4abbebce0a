<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.School.Default" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Repeater ID="rp_logos" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rp_news" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rp_students" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
</asp:Content>
