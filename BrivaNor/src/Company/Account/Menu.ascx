<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Menu.ascx.cs" Inherits="BrivaNor.Company.Account.Menu" %>
<ul class="menu">
    <li><a href="/company/account/password.aspx">修改密码</a></li>
    <li><a href="/company/settings/department.aspx">部门管理</a></li>
    <li><a href="/company/settings/skin.aspx">企业主页风格</a></li>
    <li><a href="/company/settings/sms.aspx">短信设置</a></li>
    <li><a href="/company/guestbook/default.aspx">留言管理</a></li>
</ul>
