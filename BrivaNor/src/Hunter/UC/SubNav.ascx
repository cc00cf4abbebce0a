<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SubNav.ascx.cs" Inherits="BrivaNor.Hunter.UC.SubNav" %>

<div class="subnav"><a href="/hunter/default.aspx">猎头首页</a> <a href="/hunter/posts.aspx">猎头职位</a> <a href="/hunter/resumes.aspx">人才库</a> <a href="/hunter/service.aspx">企业服务</a> <a href="/hunter/personservice.aspx">个人服务</a> <a href="/hunter/personrequest.aspx">委托求职</a> <a href="/hunter/companyrequest.aspx">委托招聘</a> (<%= CurrentNavItem %>)</div>
