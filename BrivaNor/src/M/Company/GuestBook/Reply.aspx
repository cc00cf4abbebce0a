<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Reply.aspx.cs" Inherits="BrivaNor.M.Company.GuestBook.Reply" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div><asp:Label ID="l_Person" runat="server" /> <asp:Label ID="l_AddTime" runat="server" /></div>
    <div>问：<asp:Label ID="l_neirong" runat="server" /></div>
    <div>回复 <asp:TextBox ID="t_reply" runat="server" TextMode="MultiLine" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_reply" ErrorMessage="请填写回复内容" Display="Dynamic" /></div>
    <asp:Button ID="btn_reply" runat="server" Text="回复" OnClick="btn_open_Click" />
</asp:Content>
