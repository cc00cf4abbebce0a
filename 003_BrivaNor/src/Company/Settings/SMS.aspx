<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SMS.aspx.cs" Inherits="BrivaNor.Company.Settings.SMS" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Account/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <asp:Label ID="l_SMSNum" runat="server" />
    <asp:Label ID="l_phone" runat="server" />
    <asp:CheckBoxList ID="CheckBoxList1" runat="server" />
    <asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
</asp:Content>
