<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="renzhen_dh.ascx.cs" Inherits="BrivaNor.lietou_Person.ascx.renzhen_dh" %>
<ul>
    <li><a href="/lietou_Person/editbasic.aspx">editbasic</a></li>
    <li><a href="/lietou_Person/certification.aspx">certification</a></li>
    <li><a href="/lietou_Person/editpwd.aspx">editpwd</a></li>
    <li><a href="/lietou_Person/showGold.aspx">showGold</a></li>
    <li><a href="/lietou_Person/buygold.aspx">buygold</a></li>
</ul>
