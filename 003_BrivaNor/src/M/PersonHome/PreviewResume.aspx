<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PreviewResume.aspx.cs" Inherits="BrivaNor.M.PersonHome.PreviewResume" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Repeater ID="RB1" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="qzyx" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="lxfsRP" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <div>
    <%= person_realname %>
    <%= JobName %>
    <%= Contact_ShoworDisable %>
    <%= person_pname %>
    </div>
</asp:Content>
