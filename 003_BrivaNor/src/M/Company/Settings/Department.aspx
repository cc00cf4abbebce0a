<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Department.aspx.cs" Inherits="BrivaNor.M.Company.Settings.Department" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_nodata" runat="server">
    </asp:Panel>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" />
    <asp:TextBox ID="t_name" runat="server" />
    <asp:Button ID="btn_add" runat="server" Text="btn_add" OnClick="btn_add_Click" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Panel ID="Panel_data" runat="server">
    </asp:Panel>
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="true" OnRowCommand="ItemList_RowCommand" />
    <cc1:MobilePager ID="Pager1" runat="server" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
