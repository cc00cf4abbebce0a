<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PageTop.ascx.cs" Inherits="BrivaNor.wap.PageTop" %>
<div>
    <a href="newsList.aspx">新闻</a> | <a href="CompanyList.aspx">招聘</a> | <a href="CompanyList.aspx?Action=t">知名企业</a> | <a href="CompanyList.aspx?Action=g">高薪</a> | <a href="CompanyList.aspx?Action=j">急聘</a> | <a href="login.aspx">登录</a>
    <form action="indexsearch.aspx" method="get">
        <input type="text" name="text" />
        <input type="radio" name="radio" value="1" checked="checked" />职位 <input type="radio" name="radio" value="2" />企业
        <input type="submit" value="搜索" />
    </form>
</div>
