<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Publish.aspx.cs" Inherits="BrivaNor.M.Company.Post.Publish" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="l_postid" runat="server" />
    <asp:Label ID="l_bumen" runat="server" />
    <asp:Label ID="l_postname" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" />
    <cc1:TextBox_Html5_Date ID="t_addtime" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" />
    <cc1:TextBox_Html5_Date ID="t_overtime" runat="server" />
    <asp:Button ID="btn_publish" runat="server" Text="btn_publish" OnClick="btn_publish_click" />
</asp:Content>
