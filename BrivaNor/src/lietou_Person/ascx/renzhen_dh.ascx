<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="renzhen_dh.ascx.cs" Inherits="BrivaNor.lietou_Person.ascx.renzhen_dh" %>
<ul>
    <li><a href="/lietou_Person/editbasic.aspx">修改资料</a></li>
    <li><a href="/lietou_Person/certification.aspx">认证</a></li>
    <li><a href="/lietou_Person/editpwd.aspx">修改密码</a></li>
    <li><a href="/lietou_Person/showGold.aspx">金币记录</a></li>
    <li><a href="/lietou_Person/buygold.aspx">购买金币</a></li>
</ul>
