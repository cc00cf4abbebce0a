<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="password.aspx.cs" Inherits="BrivaNor.Person.Account.Password" MasterPageFile="~/Person/Default.Master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="l_username" runat="server" />
    <asp:TextBox ID="t_old_passsword" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_old_passsword" ErrorMessage="*" Display="Dynamic" />
    <asp:TextBox ID="t_new_passsword" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_new_passsword" ErrorMessage="*" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="t_new_passsword" ErrorMessage="*" Display="Dynamic" />
    <asp:TextBox ID="t_new_passsword2" runat="server" TextMode="Password" />
    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="t_new_passsword2" ControlToCompare="t_new_passsword" ErrorMessage="*" Display="Dynamic" />
    <asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
</asp:Content>
