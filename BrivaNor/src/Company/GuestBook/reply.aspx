<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="reply.aspx.cs" Inherits="BrivaNor.Company.GuestBook.Reply" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>回复留言</h3>
    <table>
        <tr><td>留言人：</td><td><asp:Label ID="l_Person" runat="server" /></td></tr>
        <tr><td>时间：</td><td><asp:Label ID="l_AddTime" runat="server" /></td></tr>
        <tr><td>内容：</td><td><asp:Label ID="l_neirong" runat="server" /></td></tr>
        <tr><td>回复：</td><td><asp:TextBox ID="t_reply" runat="server" TextMode="MultiLine" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_reply" ErrorMessage="请填写回复内容" Display="Dynamic" /></td></tr>
    </table>
    <asp:ImageButton ID="btn_save" runat="server" AlternateText="回复" OnClick="btn_save_Click1" />
    <p><a href="default.aspx">返回留言列表</a></p>
</asp:Content>
