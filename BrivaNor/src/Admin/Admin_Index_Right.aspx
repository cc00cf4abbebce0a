<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Index_Right.aspx.cs" Inherits="BrivaNor.Admin_Admin_Index_Right" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台首页</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
    <table id="stats">
        <tr><td>企业会员</td><td id="companyCount"><%= companyCount %></td></tr>
        <tr><td>个人会员</td><td id="personCount"><%= personCount %></td></tr>
        <tr><td>学校会员</td><td id="schoolCount"><%= schoolCount %></td></tr>
        <tr><td>男</td><td><%= sex_man %></td></tr>
        <tr><td>女</td><td><%= sex_women %></td></tr>
        <tr><td>有效个人</td><td><%= Person_Vip %></td></tr>
        <tr><td>有效意向</td><td><%= Person_yx %></td></tr>
        <tr><td>待审企业</td><td><%= Company_sh %></td></tr>
        <tr><td>推荐企业</td><td><%= Company_tj %></td></tr>
        <tr><td>图片招聘企业</td><td><%= Company_pic %></td></tr>
        <tr><td>待审友情链接</td><td><%= lj_n %></td></tr>
    </table>
    <p>企业浏览量：<%= qylook %></p>
    <p>个人浏览量：<%= personlook %></p>
    <p>30天注册：<%= regCount %></p>
</body>
</html>
