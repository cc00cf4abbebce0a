<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RegistrationProtocol.aspx.cs" Inherits="BrivaNor.Company.Register.RegistrationProtocol" MasterPageFile="~/MasterPage/Simple.Master" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>

<asp:Content ContentPlaceHolderID="Nav" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>注册协议</h2>
    <uc:HotPosts ID="HotPosts1" runat="server" />
    <asp:Label ID="l_RegisterReadMe" runat="server" />
</asp:Content>
