<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TopBar.ascx.cs" Inherits="BrivaNor.UC.Common.TopBar" %>

<asp:Panel ID="p_no_login" runat="server">
</asp:Panel>
<asp:Panel ID="p_login_company" runat="server">
</asp:Panel>
<asp:Label ID="l_companyname" runat="server" />
<asp:Panel ID="p_login_person" runat="server">
</asp:Panel>
<asp:Label ID="l_personname" runat="server" />
<div>
<%= domain %>
</div>
