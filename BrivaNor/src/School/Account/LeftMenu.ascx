<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftMenu.ascx.cs" Inherits="BrivaNor.School.Account.LeftMenu" %>
<ul>
    <li><a href="/School/Account/Default.aspx">管理中心</a></li>
    <li><a href="/School/Account/profile.aspx">院校基本资料</a></li>
    <li><a href="/School/Account/uppic.aspx">上传Logo</a></li>
    <li><a href="/School/Account/AddMessage.aspx">发布校园活动信息</a></li>
    <li><a href="/School/Account/Manage_Message.aspx">管理校园活动信息</a></li>
    <li><a href="/School/Account/AddStudent.aspx">发布毕业生信息</a></li>
    <li><a href="/School/Account/Manage_Student.aspx">管理毕业生信息</a></li>
    <li><a href="/School/Account/password.aspx">修改密码</a></li>
    <li><a href="/School/Account/logout.aspx">退出</a></li>
</ul>
