<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_PostList.ascx.cs" Inherits="BrivaNor.Company.Hunter.UC_PostList" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Panel ID="Panel_data" runat="server">
</asp:Panel>
<asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="true" OnRowCommand="ItemList_RowCommand" />
<cc1:Pager ID="Pager1" runat="server" />
<asp:Panel ID="Panel_nodata" runat="server">
</asp:Panel>
