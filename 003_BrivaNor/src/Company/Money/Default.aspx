<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Company.Money.Default" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <asp:Label ID="l_RemainAmount" runat="server" />
    <asp:Panel ID="Panel_data" runat="server">
    </asp:Panel>
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="true" OnRowCommand="ItemList_RowCommand" />
    <cc1:Pager ID="Pager1" runat="server" />
    <asp:Panel ID="Panel_nodata" runat="server">
    </asp:Panel>
</asp:Content>
