<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Top.ascx.cs" Inherits="BrivaNor.UC.Common.Top" %>
<%@ Register Src="~/UC/AD/FastAD.ascx" TagPrefix="uc" TagName="FastAD" %>

<uc:FastAD ID="FastAD1" runat="server" />
<asp:Label ID="l_phone" runat="server" />
<div>
<%= top_img %>
</div>
