<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Nav.ascx.cs" Inherits="BrivaNor.UC.Common.Nav" %>
<div class="nav">
    <a href="/Default.aspx"<%= CurrentNavItem == BrivaNor.UC.Common.NavItem.HomePage ? " class=\"current\"" : "" %>>首页</a> |
    <a href="/PersonDH/Default.aspx"<%= CurrentNavItem == BrivaNor.UC.Common.NavItem.FindJob ? " class=\"current\"" : "" %>>找工作</a> |
    <a href="/CompanyDH/Default.aspx"<%= CurrentNavItem == BrivaNor.UC.Common.NavItem.FindPerson ? " class=\"current\"" : "" %>>找人才</a> |
    <a href="/Map/Default.aspx"<%= CurrentNavItem == BrivaNor.UC.Common.NavItem.Map ? " class=\"current\"" : "" %>>地图找工作</a> |
    <a href="/PersonDH/Urgent.aspx"<%= CurrentNavItem == BrivaNor.UC.Common.NavItem.UrgentJob ? " class=\"current\"" : "" %>>急聘招工</a> |
    <a href="/School/Schools.aspx"<%= CurrentNavItem == BrivaNor.UC.Common.NavItem.School ? " class=\"current\"" : "" %>>校园招聘</a> |
    <a href="/News/Default.aspx"<%= CurrentNavItem == BrivaNor.UC.Common.NavItem.News ? " class=\"current\"" : "" %>>新闻资讯</a> |
    <a href="/Hunter/Default.aspx"<%= CurrentNavItem == BrivaNor.UC.Common.NavItem.Hunter ? " class=\"current\"" : "" %>>猎头服务</a> |
    <a href="/HRTool/Default.aspx"<%= CurrentNavItem == BrivaNor.UC.Common.NavItem.HRTool ? " class=\"current\"" : "" %>>HR工具</a> |
    <a href="/_1ZP/Default.aspx"<%= CurrentNavItem == BrivaNor.UC.Common.NavItem.OneZp ? " class=\"current\"" : "" %>>一折招聘</a> |
    <a href="/JobFair/Default.aspx"<%= CurrentNavItem == BrivaNor.UC.Common.NavItem.JobFair ? " class=\"current\"" : "" %>>招聘会</a>
</div>
