<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Menu.ascx.cs" Inherits="BrivaNor.Company.Recruitment.Menu" %>
<ul class="menu">
    <li><a href="/company/recruitment/applyjob.aspx">收到的应聘</a></li>
    <li><a href="/company/recruitment/invitation.aspx">面试邀请</a></li>
    <li><a href="/company/recruitment/favoriteresumes.aspx">收藏的简历</a></li>
    <li><a href="/company/recruitment/downloadedresumes.aspx">下载的简历</a></li>
</ul>
