<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addaccounts.aspx.cs" Inherits="BrivaNor.lietou_Company.addaccounts" %>
<%@ Register Src="ascx/dh.ascx" TagPrefix="uc" TagName="dh" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:dh ID="dh_child" runat="server" />
    <form method="post" action="addaccounts.aspx?action=add&amp;id=<%= HttpUtility.UrlEncode(Request.QueryString["id"] ?? "") %>">
        <p>Company: <input type="text" name="hd_name" value="<%= gs.CompanyName %>" /></p>
        <p>Login: <input type="text" name="hcomp_login" value="<%= gs.login %>" /></p>
        <p>Password: <input type="password" name="hcomp_pwd" /></p>
        <p>Head: <input type="text" name="hd_head" value="<%= gs.lxr %>" /></p>
        <p>Phone: <input type="text" name="hd_phone" value="<%= gs.phone %>" /></p>
        <p>Mail: <input type="text" name="hd_mail" value="<%= gs.email %>" /></p>
        <p>Gold (<%= yeJB %>): <input type="text" name="goldcoin_cnt" value="0" /> Silver (<%= yeLB %>): <input type="text" name="lpcoin_cnt" value="0" /></p>
        <p><%= gold.RemainAmount %> / <%= gold.HunterGold %> <%= JB %> <%= LB %></p>
        <input type="submit" value="Save" />
    </form>
</body>
</html>
