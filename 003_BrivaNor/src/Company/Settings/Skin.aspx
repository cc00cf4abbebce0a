<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Skin.aspx.cs" Inherits="BrivaNor.Company.Settings.Skin" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Account/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <asp:Image ID="Image_Template" runat="server" />
    <asp:Label ID="Label_Current_Skin_Name" runat="server" />
    <asp:Panel ID="Panel_CanSetSkin" runat="server">
    </asp:Panel>
    <asp:Repeater ID="RP1" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Panel ID="Panel_CanNotSetSkin" runat="server">
    </asp:Panel>
</asp:Content>
