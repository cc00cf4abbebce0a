<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_WorkHistory.ascx.cs" Inherits="BrivaNor.M.Person.Profile.UC_WorkHistory" %>

<asp:Panel ID="Panel_data" runat="server">
</asp:Panel>
<asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="true" OnRowCommand="ItemList_RowCommand" OnRowDataBound="ItemList_RowDataBound" />
<asp:Panel ID="Panel_nodata" runat="server">
</asp:Panel>
<asp:Button ID="btn_add" runat="server" Text="btn_add" OnClick="btn_add_Click" />
<asp:HyperLink ID="btn_next_step" runat="server" />
<div>
<%= UserPname %>
</div>
