<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ApplyJobReject.aspx.cs" Inherits="BrivaNor.M.Company.Recruitment.ApplyJobReject" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div>状态 <asp:Label ID="l_status" runat="server" /></div>
    <div>求职者 <asp:Label ID="l_Person" runat="server" /> <asp:Label ID="l_AddTime" runat="server" /></div>
    <div>职位 <asp:Label ID="l_Post" runat="server" /></div>
    <div>拒绝原因 <asp:TextBox ID="t_RejectMessage" runat="server" TextMode="MultiLine" /></div>
    <asp:Button ID="btn_save" runat="server" Text="拒绝" OnClick="btn_open_Click" />
</asp:Content>
