<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Job_List_Template.ascx.cs" Inherits="BrivaNor.M.PersonDH.UC.Job_List_Template" %>

<asp:Panel ID="Panel_data" runat="server">
</asp:Panel>
<asp:Repeater ID="rp_jobs" runat="server">
    <ItemTemplate>
    </ItemTemplate>
</asp:Repeater>
<asp:Panel ID="Panel_nodata" runat="server">
</asp:Panel>
