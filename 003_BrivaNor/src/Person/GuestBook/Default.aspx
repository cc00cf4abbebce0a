<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Person.GuestBook.Default" MasterPageFile="~/Person/Default.Master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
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
