<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="BrivaNor.Company.Recruitment.Default" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <asp:Panel ID="Panel_data" runat="server">
    </asp:Panel>
    <asp:Repeater ID="rp_Data" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:Pager ID="Pager1" runat="server" />
    <asp:Panel ID="Panel_nodata" runat="server">
    </asp:Panel>
</asp:Content>
