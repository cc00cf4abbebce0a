<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DropDownList4Search.ascx.cs" Inherits="BrivaNor.M.UC.Ctrls.DropDownList4Search" %>
<div><%= Title %> <asp:Label ID="l_out_html" runat="server" />
    <asp:TextBox ID="hd_Value" runat="server" CssClass="dd-value" />
    <asp:TextBox ID="hd_Text" runat="server" CssClass="dd-text" /></div>
