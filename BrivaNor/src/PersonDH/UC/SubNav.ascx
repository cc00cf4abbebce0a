<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SubNav.ascx.cs" Inherits="BrivaNor.PersonDH.UC.SubNav" %>

<div class="subnav"><a href="/persondh/default.aspx">职位搜索</a> <a href="/persondh/latest.aspx">最新职位</a> <a href="/persondh/urgent.aspx">紧急招聘</a> <a href="/persondh/highsalary.aspx">高薪职位</a> <a href="/persondh/parttime.aspx">兼职实习</a> (<%= CurrentNavItem %>)</div>
