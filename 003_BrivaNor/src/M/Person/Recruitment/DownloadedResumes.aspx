<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DownloadedResumes.aspx.cs" Inherits="BrivaNor.M.Person.Recruitment.DownloadedResumes" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_data" runat="server">
    </asp:Panel>
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="true" OnRowCommand="ItemList_RowCommand" />
    <cc1:MobilePager ID="Pager1" runat="server" />
    <asp:Panel ID="Panel_nodata" runat="server">
    </asp:Panel>
</asp:Content>
