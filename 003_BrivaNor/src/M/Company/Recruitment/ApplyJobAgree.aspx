<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ApplyJobAgree.aspx.cs" Inherits="BrivaNor.M.Company.Recruitment.ApplyJobAgree" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="l_status" runat="server" />
    <asp:Label ID="l_Person" runat="server" />
    <asp:Label ID="l_AddTime" runat="server" />
    <asp:Label ID="l_Post" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" />
    <cc1:TextBox_Html5_Date ID="t_Time" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" />
    <asp:TextBox ID="t_Address" runat="server" />
    <asp:TextBox ID="t_Doc" runat="server" />
    <asp:Button ID="btn_save" runat="server" Text="btn_save" />
</asp:Content>
