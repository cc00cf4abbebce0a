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
        <p>Login: <input type="text" name="login_name" /></p>
        <p>Company: <input type="text" name="company_name" /></p>
        <p>Code: <input type="text" name="rand" /> <img src="/ascx/RndNumber.aspx" alt="" /></p>
        <input type="submit" value="Next" />
    </form>
    <form method="post" action="findpwd.aspx?action=sendMail">
        <p>Login: <input type="text" name="n" /> <%= _email %></p>
        <input type="submit" value="sendMail" />
    </form>
    <p><%= UI.Phone %></p>
    <uc:LPFooter ID="LPFooter" runat="server" />
</body>
</html>
