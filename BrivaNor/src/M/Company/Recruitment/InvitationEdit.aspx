<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InvitationEdit.aspx.cs" Inherits="BrivaNor.M.Company.Recruitment.InvitationEdit" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div>状态 <asp:Label ID="l_status" runat="server" /></div>
    <div>求职者 <asp:Label ID="l_Person" runat="server" /> <asp:Label ID="l_AddTime" runat="server" /></div>
    <div>邀请内容 <asp:TextBox ID="t_Msg" runat="server" TextMode="MultiLine" /></div>
    <asp:Button ID="btn_save" runat="server" Text="重新发送" OnClick="btn_open_Click" />
</asp:Content>
