<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Menu.ascx.cs" Inherits="BrivaNor.Company.Profile.Menu" %>
<ul class="menu">
    <li><a href="/company/profile/default.aspx">企业资料</a></li>
    <li><a href="/company/profile/contact.aspx">联系方式</a></li>
    <li><a href="/company/profile/logo.aspx">企业Logo</a></li>
    <li><a href="/company/profile/businesslicense.aspx">营业执照</a></li>
    <li><a href="/company/profile/map.aspx">电子地图</a></li>
    <li><a href="/company/profile/vcr.aspx">企业视频</a></li>
</ul>
