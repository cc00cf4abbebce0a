<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Company_reg1.aspx.cs" Inherits="BrivaNor.Company_reg1" %>
<%@ Register Src="~/ascx/PageTop.ascx" TagPrefix="uc" TagName="ascx_PageTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>企业注册</title>
    <script type="text/javascript" src="/js/register.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <input id="workadd" runat="server" type="hidden" />
        <uc:ascx_PageTop ID="PageTop" runat="server" />
        <h2>企业注册</h2>
        <table>
            <tr><td>用户名：</td><td><asp:TextBox ID="uname" runat="server" onblur="check_username(this, 'company')" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="uname" ErrorMessage="请填写用户名" Display="Dynamic" /></td></tr>
            <tr><td>密码：</td><td><asp:TextBox ID="pwd" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="pwd" ErrorMessage="请填写密码" Display="Dynamic" /></td></tr>
            <tr><td>确认密码：</td><td><asp:TextBox ID="pwd1" runat="server" TextMode="Password" />
                <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="pwd1" ControlToCompare="pwd" ErrorMessage="两次密码不一致" Display="Dynamic" /></td></tr>
            <tr><td>密码问题：</td><td><asp:TextBox ID="question" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="question" ErrorMessage="请填写密码问题" Display="Dynamic" /></td></tr>
            <tr><td>问题答案：</td><td><asp:TextBox ID="answer" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="answer" ErrorMessage="请填写问题答案" Display="Dynamic" /></td></tr>
            <tr><td>Email：</td><td><asp:TextBox ID="email" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="email" ErrorMessage="请填写Email" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不正确" Display="Dynamic" /></td></tr>
            <tr><td>所属地区：</td><td><asp:DropDownList ID="PurviewDDL" runat="server" /></td></tr>
            <tr><td>验证码：</td><td><asp:TextBox ID="ucode" runat="server" /><img src="/ascx/RndNumber.aspx" alt="验证码" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="ucode" ErrorMessage="请填写验证码" Display="Dynamic" /></td></tr>
        </table>
        <asp:Button ID="Button2" runat="server" Text="注册" OnClick="Button2_Click" />
        <div><%= xieyi %></div>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
