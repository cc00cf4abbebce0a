<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="zt_LeftDH.ascx.cs" Inherits="BrivaNor.lietou_Person.ascx.zt_LeftDH" %>
<ul>
    <li><a href="/lietou_Person/ztjobList.aspx">ztjobList</a></li>
    <li><a href="/lietou_Person/ztMyList.aspx">ztMyList</a></li>
</ul>
