<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="publish.aspx.cs" Inherits="BrivaNor.Company.Post.Publish" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>发布职位</h3>
    <table>
        <tr><td>职位编号：</td><td><asp:Label ID="l_postid" runat="server" /></td></tr>
        <tr><td>部门：</td><td><asp:Label ID="l_bumen" runat="server" /></td></tr>
        <tr><td>职位名称：</td><td><asp:Label ID="l_postname" runat="server" /></td></tr>
        <tr><td>发布时间：</td><td><asp:TextBox ID="t_addtime" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_addtime" ErrorMessage="请填写发布时间" Display="Dynamic" /></td></tr>
        <tr><td>结束时间：</td><td><asp:TextBox ID="t_overtime" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_overtime" ErrorMessage="请填写结束时间" Display="Dynamic" /></td></tr>
        <tr><td>点卡余额：</td><td><asp:Label ID="l_RemainAmount" runat="server" />点，发布职位每天<asp:Label ID="l_MoneyPerDay" runat="server" />点</td></tr>
    </table>
    <asp:ImageButton ID="btn_save" runat="server" AlternateText="发布" OnClick="btn_save_Click1" />
</asp:Content>
