<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DropDownList4Search.ascx.cs" Inherits="BrivaNor.M.UC.Ctrls.DropDownList4Search" %>

<asp:Label ID="l_out_html" runat="server" />
<asp:TextBox ID="hd_Value" runat="server" />
<asp:TextBox ID="hd_Text" runat="server" />
<div>
<%= SelectedItemValue %>
</div>
