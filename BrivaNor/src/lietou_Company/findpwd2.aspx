<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="findpwd2.aspx.cs" Inherits="BrivaNor.lietou_Company.findpwd2" %>
<%@ Register Src="~/ascx/LPFooter.ascx" TagPrefix="uc" TagName="LPFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form method="post" action="findpwd2.aspx?action=gostep2&amp;Code=<%= md5url %>&amp;loginname=<%= HttpUtility.UrlEncode(Request.QueryString["n"] ?? "") %>">
        <input type="hidden" id="loginname" runat="server" />
        <p>新密码：<input type="password" name="pwd" /></p>
        <input type="submit" value="保存" />
    </form>
    <p><%= UI.Phone %></p>
    <uc:LPFooter ID="LPFooter" runat="server" />
</body>
</html>
