<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="companys.aspx.cs" Inherits="BrivaNor.M.Jobfair.Companys" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_data" runat="server">
    </asp:Panel>
    <asp:Repeater ID="rp_companys" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Panel ID="Panel_nodata" runat="server">
    </asp:Panel>
    <cc1:MobilePager ID="Pager1" runat="server" />
</asp:Content>
