<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PopDivSelecter.ascx.cs" Inherits="BrivaNor.UC.Ctrls.PopDivSelecter" %>

<asp:TextBox ID="hd_Value" runat="server" />
<asp:TextBox ID="hd_Text" runat="server" />
<div>
<%= BlankItemText %>
<%= TipMessage %>
<%= PopDivTitle %>
<%= DefaultText %>
</div>
