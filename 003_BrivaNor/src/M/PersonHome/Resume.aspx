<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Resume.aspx.cs" Inherits="BrivaNor.M.PersonHome.Resume" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Repeater ID="RB1" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="qzyx" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Panel ID="p_contact_cannotread" runat="server">
    </asp:Panel>
    <asp:Label ID="l_look_contact_message" runat="server" />
    <asp:Button ID="btn_look_contact" runat="server" Text="btn_look_contact" OnClick="btn_look_contact_Click" />
    <asp:Button ID="btn_look_contact_by_download" runat="server" Text="btn_look_contact_by_download" OnClick="btn_look_contact_by_download_Click" />
    <asp:Panel ID="p_contact" runat="server">
    </asp:Panel>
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
