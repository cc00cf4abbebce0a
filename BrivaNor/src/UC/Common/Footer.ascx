<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Footer.ascx.cs" Inherits="BrivaNor.UC.Common.Footer" %>
<div class="footer">
    <a href="/About/AboutMe.aspx">关于我们</a> | <a href="/About/AboutMe.aspx?Action=Contace">联系我们</a> | <a href="/FriendSiteReg.aspx">申请友情链接</a><br />
    <%= Application["PageTitleF"] %> 电话：<%= ui.Phone %> <%= Application["ICP"] %>
</div>
