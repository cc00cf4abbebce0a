<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftDH.ascx.cs" Inherits="BrivaNor.Person.LeftDH" %>

<div class="leftdh">
    <span class="user"><%= session %></span>
    <a href="/Person/reg_Basemeans.aspx">个人基本资料</a>
    <a href="/Person/WillJob.aspx">求职意向</a>
    <a href="/Person_lookAll.aspx?id=<%= session_id %>">预览简历</a>
    <a href="/Person/sendypapp_manage.aspx">应聘记录</a>
    <a href="/Person/favorite.aspx">职位收藏</a>
    <a href="/Person/EditPwds.aspx">修改密码</a>
    <a href="/Person/Login_Out.aspx">退出</a>
</div>
