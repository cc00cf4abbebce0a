<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftMenu.ascx.cs" Inherits="BrivaNor.School.Account.LeftMenu" %>
<ul>
    <li><a href="/School/Account/Default.aspx">Default</a></li>
    <li><a href="/School/Account/profile.aspx">Profile</a></li>
    <li><a href="/School/Account/uppic.aspx">UpPic</a></li>
    <li><a href="/School/Account/AddMessage.aspx">AddMessage</a></li>
    <li><a href="/School/Account/Manage_Message.aspx">Manage_Message</a></li>
    <li><a href="/School/Account/AddStudent.aspx">AddStudent</a></li>
    <li><a href="/School/Account/Manage_Student.aspx">Manage_Student</a></li>
    <li><a href="/School/Account/password.aspx">Password</a></li>
    <li><a href="/School/Account/logout.aspx">Logout</a></li>
</ul>
