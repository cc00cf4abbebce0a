<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="jianli_child_dh.ascx.cs" Inherits="BrivaNor.lietou_Person.ascx.jianli_child_dh" %>
<ul>
    <li><a href="/lietou_Person/jianliList.aspx">jianliList</a></li>
    <li><a href="/lietou_Person/jianli_resumelist.aspx">jianli_resumelist</a></li>
    <li><a href="/lietou_Person/jianli_wodeguanzhulist.aspx">jianli_wodeguanzhulist</a></li>
    <li><a href="/lietou_Person/jianli_guanzhuwodelist.aspx">jianli_guanzhuwodelist</a></li>
    <li><a href="/lietou_Person/jianli_showviewresumelist.aspx">jianli_showviewresumelist</a></li>
    <li><a href="/lietou_Person/searchWillJob.aspx">searchWillJob</a></li>
</ul>
