<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="../ascx_PageTop2.ascx.cs" Inherits="BrivaNor.ascx_PageTop2" %>
<div class="pagetop">
    <div class="sites">分站：<asp:Repeater ID="From_RP" runat="server"><ItemTemplate><a href="http://<%# Eval("Host_EnName") %>.<%= _host %>/"><%# Eval("Host_CnName") %></a> </ItemTemplate></asp:Repeater></div>
    <a href="/"><img src="<%= string.IsNullOrEmpty(top_img) ? "/images/logo.gif" : top_img %>" alt="logo" /></a>
    <asp:Repeater ID="banner_ad" runat="server"><ItemTemplate><a href="<%# Eval("Go_URL") %>" target="_blank"><img src="/ad/fastad/<%# Eval("Img_URL") %>" alt="<%# Eval("Alt") %>" /></a></ItemTemplate></asp:Repeater>
</div>
