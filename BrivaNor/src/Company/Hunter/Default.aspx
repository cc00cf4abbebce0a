<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Company.Hunter.Default" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Hunter/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Src="~/Company/Hunter/UC_PostList.ascx" TagPrefix="uc" TagName="UC_PostList" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>猎头服务</h3>
    <uc:UC_PostList ID="UC_PostList1" runat="server" />
</asp:Content>
