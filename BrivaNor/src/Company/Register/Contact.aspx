<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Contact.aspx.cs" Inherits="BrivaNor.Company.Register.Contact" MasterPageFile="~/MasterPage/Simple.Master" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>

<asp:Content ContentPlaceHolderID="Nav" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>第三步：填写联系方式</h2>
    <table>
        <tr><td>Email：</td><td><asp:Label ID="l_Contact_Email" runat="server" /></td></tr>
        <tr><td>联系人：</td><td><asp:TextBox ID="t_Contact_Person" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="t_Contact_Person" ErrorMessage="请填写联系人" Display="Dynamic" /></td></tr>
        <tr><td>固定电话：</td><td><asp:TextBox ID="t_Contact_Fax" runat="server" /></td></tr>
        <tr><td>手机：</td><td><asp:TextBox ID="t_Contact_Mobile" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_Contact_Mobile" ErrorMessage="请填写手机" Display="Dynamic" /></td></tr>
        <tr><td>QQ：</td><td><asp:TextBox ID="t_Contact_QQ" runat="server" /></td></tr>
        <tr><td>地址：</td><td><asp:TextBox ID="t_Contact_Address" runat="server" /></td></tr>
        <tr><td>网址：</td><td><asp:TextBox ID="t_Contact_WebSite" runat="server" /></td></tr>
    </table>
    <asp:ImageButton ID="btn_next_step" runat="server" AlternateText="完成" OnClick="btn_save_Click1" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
</asp:Content>
