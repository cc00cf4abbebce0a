<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DropDownList.ascx.cs" Inherits="BrivaNor.M.UC.Ctrls.DropDownList" %>

<asp:Label ID="l_require" runat="server" />
<asp:RequiredFieldValidator ID="require_message" runat="server" />
<asp:Label ID="t_Ctrl" runat="server" />
<asp:Label ID="l_out_html" runat="server" />
<asp:TextBox ID="hd_Value" runat="server" />
<asp:TextBox ID="hd_Text" runat="server" />
<div>
<%= DefaultText %>
<%= SelectedItemValue %>
</div>
