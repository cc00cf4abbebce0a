<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Contact.aspx.cs" Inherits="BrivaNor.M.Company.Profile.Contact" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="l_Contact_Email" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" />
    <asp:TextBox ID="t_Contact_Person" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" />
    <asp:TextBox ID="t_Contact_Fax" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" />
    <asp:TextBox ID="t_Contact_Mobile" runat="server" />
    <asp:TextBox ID="t_Contact_QQ" runat="server" />
    <asp:TextBox ID="t_Contact_Address" runat="server" />
    <asp:TextBox ID="t_Contact_WebSite" runat="server" />
    <asp:Button ID="btn_save" runat="server" Text="btn_save" OnClick="btn_save_Click" />
</asp:Content>
