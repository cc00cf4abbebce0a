<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_Contact.ascx.cs" Inherits="BrivaNor.Company.Profile.UC_Contact" %>
<table>
    <tr><td>Email：</td><td><asp:Label ID="l_Contact_Email" runat="server" /><asp:TextBox ID="t_Contact_Email" runat="server" /></td></tr>
    <tr><td>联系人：</td><td><asp:TextBox ID="t_Contact_Person" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="t_Contact_Person" ErrorMessage="请填写联系人" Display="Dynamic" /></td></tr>
    <tr><td>固定电话：</td><td><asp:TextBox ID="t_Contact_Fax" runat="server" /></td></tr>
    <tr><td>手机：</td><td><asp:TextBox ID="t_Contact_Mobile" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_Contact_Mobile" ErrorMessage="请填写手机" Display="Dynamic" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="t_Contact_Mobile" ValidationExpression="1\d{10}" ErrorMessage="手机号码格式不正确" Display="Dynamic" /></td></tr>
    <tr><td>QQ：</td><td><asp:TextBox ID="t_Contact_QQ" runat="server" /></td></tr>
    <tr><td>地址：</td><td><asp:TextBox ID="t_Contact_Address" runat="server" /></td></tr>
    <tr><td>网址：</td><td><asp:TextBox ID="t_Contact_WebSite" runat="server" /></td></tr>
</table>
<asp:ImageButton ID="btn_save" runat="server" AlternateText="保存" OnClick="btn_save_Click1" />
<asp:ImageButton ID="btn_next_step" runat="server" AlternateText="下一步" Visible="false" />
