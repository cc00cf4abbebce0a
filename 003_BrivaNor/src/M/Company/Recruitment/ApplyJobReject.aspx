<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ApplyJobReject.aspx.cs" Inherits="BrivaNor.M.Company.Recruitment.ApplyJobReject" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="l_status" runat="server" />
    <asp:Label ID="l_Person" runat="server" />
    <asp:Label ID="l_AddTime" runat="server" />
    <asp:Label ID="l_Post" runat="server" />
    <asp:TextBox ID="t_RejectMessage" runat="server" />
    <asp:Button ID="btn_save" runat="server" Text="btn_save" />
</asp:Content>
