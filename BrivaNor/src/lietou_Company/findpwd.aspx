<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="findpwd.aspx.cs" Inherits="BrivaNor.lietou_Company.findpwd" %>
<%@ Register Src="~/ascx/LPFooter.ascx" TagPrefix="uc" TagName="LPFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form method="post" action="findpwd.aspx?action=gostep2">
        <p>登录名：<input type="text" name="login_name" /></p>
        <p>公司名称：<input type="text" name="company_name" /></p>
        <p>验证码：<input type="text" name="rand" /> <img src="/ascx/RndNumber.aspx" alt="" /></p>
        <input type="submit" value="下一步" />
    </form>
    <form method="post" action="findpwd.aspx?action=sendMail">
        <p>登录名：<input type="text" name="n" /> <%= _email %></p>
        <input type="submit" value="发送邮件" />
    </form>
    <p><%= UI.Phone %></p>
    <uc:LPFooter ID="LPFooter" runat="server" />
</body>
</html>
