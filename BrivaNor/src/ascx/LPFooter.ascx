<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LPFooter.ascx.cs" Inherits="BrivaNor.ascx.LPFooter" %>
<div class="footer"><a href="/Hunter/Default.aspx">猎头服务</a> | <a href="/About/AboutMe.aspx">关于我们</a><br /><%= Application["PageTitleF"] %> <%= Application["ICP"] %></div>
