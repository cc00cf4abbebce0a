<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Person.Soldaria.Default" MasterPageFile="~/Person/Default.Master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_data" runat="server">
    </asp:Panel>
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="true" OnRowCommand="ItemList_RowCommand" />
    <cc1:Pager ID="Pager1" runat="server" />
    <asp:Panel ID="Panel_nodata" runat="server">
    </asp:Panel>
</asp:Content>
