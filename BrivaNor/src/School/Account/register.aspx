<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="register.aspx.cs" Inherits="BrivaNor.School.Account.Register" %>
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
    <uc:Nav ID="Nav2" runat="server" CurrentNavItem="School" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
    <form id="form1" runat="server">
        <p>电子邮箱：<asp:TextBox ID="uname" runat="server" onblur="check_username(this, 'school')" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="uname" ErrorMessage="*" /></p>
        <p>密码：<asp:TextBox ID="pwd" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="pwd" ErrorMessage="*" /></p>
        <p>确认密码：<asp:TextBox ID="pwd1" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="pwd1" ErrorMessage="*" />
        <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="pwd1" ControlToCompare="pwd" ErrorMessage="*" /></p>
        <p>验证码：<asp:TextBox ID="ucode" runat="server" /> <img src="/ascx/RndNumber.aspx" alt="" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="ucode" ErrorMessage="*" />
        <asp:Label ID="l_vcode" runat="server" /></p>
        <p><a href="registrationprotocol.aspx">注册协议</a></p>
        <asp:ImageButton ID="btn_register" runat="server" AlternateText="注册" OnClick="btn_register_Click" />
    </form>
</body>
</html>
