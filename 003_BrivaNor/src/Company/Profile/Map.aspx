<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Map.aspx.cs" Inherits="BrivaNor.Company.Profile.Map" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Profile/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <input id="mapkey_Text" runat="server" type="text" />
    <asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
    <div>
    <%= mapkey %>
    </div>
</asp:Content>
