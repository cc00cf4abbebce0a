<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InvitationEdit.aspx.cs" Inherits="BrivaNor.M.Company.Recruitment.InvitationEdit" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="l_status" runat="server" />
    <asp:Label ID="l_Person" runat="server" />
    <asp:Label ID="l_AddTime" runat="server" />
    <asp:TextBox ID="t_Msg" runat="server" />
    <asp:Button ID="btn_save" runat="server" Text="btn_save" />
</asp:Content>
