<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="jianli_child_dh.ascx.cs" Inherits="BrivaNor.lietou_Person.ascx.jianli_child_dh" %>
<ul>
    <li><a href="/lietou_Person/jianliList.aspx">简历管理</a></li>
    <li><a href="/lietou_Person/jianli_resumelist.aspx">应聘意向</a></li>
    <li><a href="/lietou_Person/jianli_wodeguanzhulist.aspx">我关注的</a></li>
    <li><a href="/lietou_Person/jianli_guanzhuwodelist.aspx">关注我的</a></li>
    <li><a href="/lietou_Person/jianli_showviewresumelist.aspx">浏览过的简历</a></li>
    <li><a href="/lietou_Person/searchWillJob.aspx">搜索简历</a></li>
</ul>
