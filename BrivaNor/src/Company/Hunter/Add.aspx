<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="BrivaNor.Company.Hunter.Add" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Hunter/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Src="~/Company/Hunter/UC_PostAdd.ascx" TagPrefix="uc" TagName="UC_PostAdd" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>猎头服务</h3>
    <uc:UC_PostAdd ID="UC_PostAdd1" runat="server" />
</asp:Content>
