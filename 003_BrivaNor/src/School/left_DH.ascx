<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="left_DH.ascx.cs" Inherits="BrivaNor.School.left_DH" %>
<ul>
    <li><a href="/School/reg_Basemeans.aspx">reg_Basemeans</a></li>
    <li><a href="/School/UpPic.aspx">UpPic</a></li>
    <li><a href="/School/AddMessage.aspx">AddMessage</a></li>
    <li><a href="/School/Manage_Message.aspx">Manage_Message</a></li>
    <li><a href="/School/AddStudent.aspx">AddStudent</a></li>
    <li><a href="/School/Manage_Student.aspx">Manage_Student</a></li>
    <li><a href="/School/EditPwd.aspx">EditPwd</a></li>
</ul>
