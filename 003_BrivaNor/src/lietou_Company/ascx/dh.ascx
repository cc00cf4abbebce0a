<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="dh.ascx.cs" Inherits="BrivaNor.lietou_Company.ascx.dh_child" %>
<ul>
    <li><a href="/lietou_Company/_default.aspx">_default</a></li>
    <li><a href="/lietou_Company/basic.aspx">basic</a></li>
    <li><a href="/lietou_Company/pwd.aspx">pwd</a></li>
    <li><a href="/lietou_Company/systemMsg.aspx">systemMsg</a></li>
    <li><a href="/lietou_Company/buyservice.aspx">buyservice</a></li>
    <li><a href="/lietou_Company/accounts.aspx">accounts</a></li>
    <li><a href="/lietou_Company/hmanage.aspx">hmanage</a></li>
    <li><a href="/lietou_Company/yuangongList.aspx">yuangongList</a></li>
    <li><a href="/lietou_Company/moneyList.aspx">moneyList</a></li>
    <li><a href="/lietou_Company/joblist.aspx">joblist</a></li>
    <li><a href="/lietou_Company/login.aspx?action=out">out</a></li>
</ul>
