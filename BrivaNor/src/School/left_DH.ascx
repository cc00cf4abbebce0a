<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="left_DH.ascx.cs" Inherits="BrivaNor.School.left_DH" %>
<ul>
    <li><a href="/School/reg_Basemeans.aspx">院校基本资料</a></li>
    <li><a href="/School/UpPic.aspx">上传Logo</a></li>
    <li><a href="/School/AddMessage.aspx">发布校园活动信息</a></li>
    <li><a href="/School/Manage_Message.aspx">管理校园活动信息</a></li>
    <li><a href="/School/AddStudent.aspx">发布毕业生信息</a></li>
    <li><a href="/School/Manage_Student.aspx">管理毕业生信息</a></li>
    <li><a href="/School/EditPwd.aspx">修改密码</a></li>
</ul>
