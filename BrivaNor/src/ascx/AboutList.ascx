<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AboutList.ascx.cs" Inherits="BrivaNor.ascx.AboutList" %>
<ul class="about_list">
    <li><a href="/About/AboutMe.aspx">关于我们</a></li>
    <li><a href="/About/AboutMe.aspx?Action=Contace">联系我们</a></li>
    <li><a href="/FriendSiteReg.aspx">申请友情链接</a></li>
</ul>
