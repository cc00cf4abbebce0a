<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="zt_LeftDH.ascx.cs" Inherits="BrivaNor.lietou_Person.ascx.zt_LeftDH" %>
<ul>
    <li><a href="/lietou_Person/ztjobList.aspx">直推职位</a></li>
    <li><a href="/lietou_Person/ztMyList.aspx">我的直推</a></li>
</ul>
