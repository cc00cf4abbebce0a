<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="applyjobagree.aspx.cs" Inherits="BrivaNor.Company.Recruitment.ApplyJobAgree" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>通知面试</h3>
    <table>
        <tr><td>求职者：</td><td><asp:Label ID="l_Person" runat="server" /></td></tr>
        <tr><td>时间：</td><td><asp:Label ID="l_AddTime" runat="server" /></td></tr>
        <tr><td>应聘职位：</td><td><asp:Label ID="l_Post" runat="server" /></td></tr>
        <tr><td>状态：</td><td><asp:Label ID="l_status" runat="server" /></td></tr>
        <tr><td>面试时间：</td><td><asp:TextBox ID="t_Time" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_Time" ErrorMessage="请填写面试时间" Display="Dynamic" /></td></tr>
        <tr><td>面试地点：</td><td><asp:TextBox ID="t_Address" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_Address" ErrorMessage="请填写面试地点" Display="Dynamic" /></td></tr>
        <tr><td>携带资料：</td><td><asp:TextBox ID="t_Doc" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btn_save" runat="server" Text="发送面试通知" OnClick="btn_save_Click" />
</asp:Content>
