<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Job_List_Template2.ascx.cs" Inherits="BrivaNor.M.PersonDH.UC.Job_List_Template2" %>

<asp:Panel ID="Panel_data" runat="server">
</asp:Panel>
<asp:Repeater ID="rp_jobs" runat="server">
    <ItemTemplate>
    </ItemTemplate>
</asp:Repeater>
<asp:Panel ID="Panel_nodata" runat="server">
</asp:Panel>
