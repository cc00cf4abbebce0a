<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="BPlayer.ascx.cs" Inherits="BrivaNor.UC.Players.Player" %>

<asp:Label ID="l_video" runat="server" />
