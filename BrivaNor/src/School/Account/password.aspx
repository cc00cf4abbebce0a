<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="password.aspx.cs" Inherits="BrivaNor.School.Account.Password" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Src="LeftMenu.ascx" TagPrefix="uc" TagName="LeftMenu" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <uc:Nav ID="Nav2" runat="server" CurrentNavItem="School" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
    <form id="form1" runat="server">
        <uc:LeftMenu ID="LeftMenu1" runat="server" />
        <p>用户名：<asp:Label ID="l_username" runat="server" /></p>
        <p>旧密码：<asp:TextBox ID="t_oldPwd" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="t_oldPwd" ErrorMessage="*" /></p>
        <p>新密码：<asp:TextBox ID="t_newPwd" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="t_newPwd" ErrorMessage="*" /></p>
        <p>确认新密码：<asp:TextBox ID="t_newPwd2" runat="server" TextMode="Password" />
        <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="t_newPwd2" ControlToCompare="t_newPwd" ErrorMessage="*" /></p>
        <asp:LinkButton ID="btn_submit" runat="server" Text="修改" OnClick="btn_submit_Click" />
    </form>
</body>
</html>
