<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="JsPopSelecter.ascx.cs" Inherits="BrivaNor.M.UC.Ctrls.JsPopSelecter" %>

<asp:Label ID="l_out_html" runat="server" />
