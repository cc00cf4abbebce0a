<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Reply.aspx.cs" Inherits="BrivaNor.M.Company.GuestBook.Reply" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="l_Person" runat="server" />
    <asp:Label ID="l_AddTime" runat="server" />
    <asp:Label ID="l_neirong" runat="server" />
    <asp:TextBox ID="t_reply" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
    <asp:Button ID="btn_reply" runat="server" Text="btn_reply" />
</asp:Content>
