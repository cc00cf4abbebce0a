<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Person.Register.Default" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/register.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Nav ID="Nav2" runat="server" />
        <uc:HotPosts ID="HotPosts1" runat="server" />
        <asp:TextBox ID="t_Username" runat="server" onblur="check_username(this, 'person')" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_Username" ErrorMessage="*" Display="Dynamic" />
        <asp:TextBox ID="t_Pwd" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_Pwd" ErrorMessage="*" Display="Dynamic" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="t_Pwd" ErrorMessage="*" Display="Dynamic" />
        <asp:TextBox ID="t_Pwd2" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="t_Pwd2" ErrorMessage="*" Display="Dynamic" />
        <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="t_Pwd2" ControlToCompare="t_Pwd" ErrorMessage="*" Display="Dynamic" />
        <asp:TextBox ID="T_Email" runat="server" onblur="check_person_email(this)" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="T_Email" ErrorMessage="*" Display="Dynamic" />
        <asp:TextBox ID="T_mobile" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="T_mobile" ErrorMessage="*" Display="Dynamic" />
        <asp:ImageButton ID="btn_register" runat="server" OnClick="btn_register_Click" />
    </form>
</body>
</html>
