<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="../ascx_PageFooter.ascx.cs" Inherits="BrivaNor.ascx_PageFooter" %>
<div class="pagefooter">
    <a href="/About/AboutMe.aspx">关于我们</a> | <a href="/About/AboutMe.aspx?Action=Contace">联系我们</a> | <a href="/FriendSiteReg.aspx">申请友情链接</a><br />
    <%= Application["PageTitleF"] %> <%= Application["ICP"] %> <%= Copyright[0] %> <%= Version %><br />
    <%= nowTime %> 页面执行 <%= LoadTime %> 秒
</div>
