<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Contact.aspx.cs" Inherits="BrivaNor.M.Company.Profile.Contact" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div>邮箱 <asp:Label ID="l_Contact_Email" runat="server" /></div>
    <div>联系人 <asp:TextBox ID="t_Contact_Person" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_Contact_Person" ErrorMessage="请填写联系人" Display="Dynamic" /></div>
    <div>传真 <asp:TextBox ID="t_Contact_Fax" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="t_Contact_Fax" ValidationExpression="[\d-]+" ErrorMessage="传真号码不正确" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="t_Contact_Fax" ErrorMessage="请填写传真" Display="Dynamic" /></div>
    <div>手机 <asp:TextBox ID="t_Contact_Mobile" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="t_Contact_Mobile" ValidationExpression="1[34578]\d{9}" ErrorMessage="手机号码格式不正确" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="t_Contact_Mobile" ErrorMessage="请填写手机" Display="Dynamic" /></div>
    <div>QQ <asp:TextBox ID="t_Contact_QQ" runat="server" /></div>
    <div>地址 <asp:TextBox ID="t_Contact_Address" runat="server" /></div>
    <div>网址 <asp:TextBox ID="t_Contact_WebSite" runat="server" /></div>
    <asp:Button ID="btn_save" runat="server" Text="保存" OnClick="btn_save_Click" />
</asp:Content>
