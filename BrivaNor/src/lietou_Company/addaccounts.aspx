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
        <p>公司名称：<input type="text" name="hd_name" value="<%= gs.CompanyName %>" /></p>
        <p>登录名：<input type="text" name="hcomp_login" value="<%= gs.login %>" /></p>
        <p>密码：<input type="password" name="hcomp_pwd" /></p>
        <p>联系人：<input type="text" name="hd_head" value="<%= gs.lxr %>" /></p>
        <p>联系电话：<input type="text" name="hd_phone" value="<%= gs.phone %>" /></p>
        <p>邮箱：<input type="text" name="hd_mail" value="<%= gs.email %>" /></p>
        <p>金币（余额<%= yeJB %>）：<input type="text" name="goldcoin_cnt" value="0" /> 银币（余额<%= yeLB %>）：<input type="text" name="lpcoin_cnt" value="0" /></p>
        <p>金币：<%= gold.RemainAmount %> 银币：<%= gold.HunterGold %> <%= JB %> <%= LB %></p>
        <input type="submit" value="保存" />
    </form>
</body>
</html>
