<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Contact.aspx.cs" Inherits="BrivaNor.Company.Profile.Contact" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Profile/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Src="~/Company/Profile/UC_Contact.ascx" TagPrefix="uc" TagName="UC_Contact" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>联系方式</h3>
    <uc:UC_Contact ID="UC_Contact1" runat="server" />
</asp:Content>
