<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Company.Profile.Default" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Profile/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Src="~/Company/Profile/UC_CompanyDetails.ascx" TagPrefix="uc" TagName="UC_CompanyDetails" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>企业资料</h3>
    <uc:UC_CompanyDetails ID="UC_CompanyDetails1" runat="server" />
</asp:Content>
