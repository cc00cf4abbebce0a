<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="daohang.ascx.cs" Inherits="ralraTia.daohang" %>
<div>
    <a href="Default.aspx">首页</a> |
    <a href="PersonReg.aspx">个人注册</a> |
    <a href="PersonSf2.aspx">个人身份</a> |
    <a href="PersonYear.aspx">个人年龄</a> |
    <a href="CompanyReg.aspx">企业注册</a> |
    <a href="CompanyRegFrom.aspx">企业地区</a> |
    <a href="CompanyLogin.aspx">企业登录</a> |
    <a href="CompanyGold.aspx">企业点卡</a> |
    <a href="CandP.aspx">注册对比</a>
    <% if (_OnUrl) { %> | <a href="<%= _url %>">网站首页</a><% } %>
    <span><%= _Version %></span>
</div>
