<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateByWeixin.aspx.cs" Inherits="BrivaNor.M.Person.Register.CreateByWeixin" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" />
    <asp:TextBox ID="t_Username" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" />
    <asp:TextBox ID="T_Email" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" />
    <asp:TextBox ID="t_Pwd" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" />
    <asp:TextBox ID="t_Pwd2" runat="server" />
    <asp:Button ID="btn_register" runat="server" Text="btn_register" OnClick="btn_register_Click1" />
</asp:Content>
