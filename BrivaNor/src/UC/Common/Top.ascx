<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Top.ascx.cs" Inherits="BrivaNor.UC.Common.Top" %>
<%@ Register Src="~/UC/AD/FastAD.ascx" TagPrefix="uc" TagName="FastAD" %>
<div class="top">
    <a href="/"><img src="<%= string.IsNullOrEmpty(top_img) ? "/images/logo.gif" : top_img %>" alt="<%= Application["PageTitle"] %>" /></a>
    <uc:FastAD ID="FastAD1" runat="server" AdTypeID="17" ShowNum="1" ClassName="top_ad" />
    服务热线：<asp:Label ID="l_phone" runat="server" />
</div>
