<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="applyjobagree.aspx.cs" Inherits="BrivaNor.Company.Recruitment.ApplyJobAgree" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <asp:Label ID="l_status" runat="server" />
    <asp:Label ID="l_Person" runat="server" />
    <asp:Label ID="l_AddTime" runat="server" />
    <asp:Label ID="l_Post" runat="server" />
    <asp:TextBox ID="t_Time" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
    <asp:TextBox ID="t_Address" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" />
    <asp:TextBox ID="t_Doc" runat="server" />
    <asp:Button ID="btn_save" runat="server" Text="btn_save" OnClick="btn_save_Click" />
</asp:Content>
