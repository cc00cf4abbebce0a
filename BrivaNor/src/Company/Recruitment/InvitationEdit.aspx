<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InvitationEdit.aspx.cs" Inherits="BrivaNor.Company.Recruitment.InvitationEdit" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>修改面试邀请</h3>
    <table>
        <tr><td>求职者：</td><td><asp:Label ID="l_Person" runat="server" /></td></tr>
        <tr><td>时间：</td><td><asp:Label ID="l_AddTime" runat="server" /></td></tr>
        <tr><td>状态：</td><td><asp:Label ID="l_status" runat="server" /></td></tr>
        <tr><td>邀请内容：</td><td><asp:TextBox ID="t_Msg" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:Button ID="btn_save" runat="server" Text="发送邀请" OnClick="btn_save_Click" />
</asp:Content>
