<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Menu.ascx.cs" Inherits="BrivaNor.Company.Post.Menu" %>
<ul class="menu">
    <li><a href="/company/post/add.aspx">发布职位</a></li>
    <li><a href="/company/post/default.aspx">全部职位</a></li>
    <li><a href="/company/post/publishing.aspx">发布中的职位</a></li>
    <li><a href="/company/post/stop.aspx">暂停的职位</a></li>
    <li><a href="/company/post/urgentjob.aspx">急聘职位</a></li>
    <li><a href="/company/post/hotjob.aspx">热门职位</a></li>
    <li><a href="/company/post/heightjob.aspx">高薪职位</a></li>
</ul>
