<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../EditPwds.aspx.cs" Inherits="BrivaNor.Person_EditPwds" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Person/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        用户名：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" />
        密码问题：<asp:TextBox ID="TextBox2" runat="server" />
        答案：<asp:TextBox ID="TextBox3" runat="server" />
        旧密码：<asp:TextBox ID="TextBox4" runat="server" TextMode="Password" />
        新密码：<asp:TextBox ID="TextBox5" runat="server" TextMode="Password" />
        确认新密码：<asp:TextBox ID="TextBox6" runat="server" TextMode="Password" />
        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox6" ControlToCompare="TextBox5" ErrorMessage="*" Display="Dynamic" />
        <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
