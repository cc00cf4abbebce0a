<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="HunterLinks.ascx.cs" Inherits="BrivaNor.Hunter.UC.HunterLinks" %>

<asp:Label ID="l_hunter_contact_person" runat="server" />
<asp:Label ID="l_hunter_phone" runat="server" />
<asp:Label ID="l_hunter_email" runat="server" />
