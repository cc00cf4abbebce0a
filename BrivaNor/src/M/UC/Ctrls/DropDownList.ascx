<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DropDownList.ascx.cs" Inherits="BrivaNor.M.UC.Ctrls.DropDownList" %>
<div><%= Title %><asp:Label ID="l_require" runat="server" Text="*" />
    <asp:Label ID="t_Ctrl" runat="server" Text="<%# DefaultText %>" />
    <asp:Label ID="l_out_html" runat="server" />
    <asp:TextBox ID="hd_Value" runat="server" CssClass="dd-value" />
    <asp:TextBox ID="hd_Text" runat="server" CssClass="dd-text" />
    <asp:RequiredFieldValidator ID="require_message" runat="server" ControlToValidate="hd_Value" Display="Dynamic" /></div>
