<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="reply.aspx.cs" Inherits="BrivaNor.Company.GuestBook.Reply" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <asp:Label ID="l_Person" runat="server" />
    <asp:Label ID="l_AddTime" runat="server" />
    <asp:Label ID="l_neirong" runat="server" />
    <asp:TextBox ID="t_reply" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
    <asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
</asp:Content>
