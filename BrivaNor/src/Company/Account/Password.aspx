<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Password.aspx.cs" Inherits="BrivaNor.Company.Account.Password" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Account/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>修改密码</h3>
    <table>
        <tr><td>用户名：</td><td><asp:Label ID="l_username" runat="server" /></td></tr>
        <tr><td>原密码：</td><td><asp:TextBox ID="t_old_passsword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_old_passsword" ErrorMessage="请填写原密码" Display="Dynamic" /></td></tr>
        <tr><td>新密码：</td><td><asp:TextBox ID="t_new_passsword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_new_passsword" ErrorMessage="请填写新密码" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="t_new_passsword" ValidationExpression=".{6,20}" ErrorMessage="密码为6-20位" Display="Dynamic" /></td></tr>
        <tr><td>确认新密码：</td><td><asp:TextBox ID="t_new_passsword2" runat="server" TextMode="Password" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="t_new_passsword2" ControlToCompare="t_new_passsword" ErrorMessage="两次密码不一致" Display="Dynamic" /></td></tr>
    </table>
    <asp:ImageButton ID="btn_save" runat="server" AlternateText="修改密码" OnClick="btn_save_Click1" />
</asp:Content>
