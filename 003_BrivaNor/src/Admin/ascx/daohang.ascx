<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="daohang.ascx.cs" Inherits="BrivaNor.Admin.ascx.daohang" %>
<ul>
    <li><a href="/Admin/Admin_Index_Right.aspx" target="main">后台首页</a></li>
    <li><a href="/Admin/Admin_Manage.aspx" target="main">管理员</a></li>
    <li><a href="/Admin/Company/Profiles.aspx" target="main">企业管理</a></li>
    <li><a href="/Admin/Company/Team.aspx" target="main">服务套餐</a></li>
    <li><a href="/Admin/Company/Posts.aspx" target="main">职位管理</a></li>
    <li><a href="/Admin/Person/Profile.aspx" target="main">个人管理</a></li>
    <li><a href="/Admin/Person/Resume.aspx" target="main">简历管理</a></li>
    <li><a href="/Admin/Admin_SchoolReg.aspx" target="main">学校管理</a></li>
    <li><a href="/Admin/Hunter_Manage.aspx" target="main">猎头管理</a></li>
    <li><a href="/Admin/Money/CompanyGoldManage.aspx" target="main">积分与支付</a></li>
    <li><a href="/Admin/Admin_Article.aspx" target="main">新闻文章</a></li>
    <li><a href="/Admin/Advertise_AddZone_Manage.aspx" target="main">广告管理</a></li>
    <li><a href="/Admin/Admin_Collection.aspx" target="main">采集</a></li>
    <li><a href="/Admin/Admin_Email.aspx" target="main">邮件群发</a></li>
    <li><a href="/Admin/Admin_GuestBook.aspx" target="main">留言管理</a></li>
    <li><a href="/Admin/JobFair_Add.aspx" target="main">招聘会</a></li>
    <li><a href="/Admin/VideoManage.aspx" target="main">视频管理</a></li>
</ul>
