<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SubNav.ascx.cs" Inherits="BrivaNor.CompanyDH.UC.SubNav" %>

<div class="subnav"><a href="/companydh/default.aspx">人才搜索</a> <a href="/companydh/latest.aspx">最新简历</a> <a href="/companydh/vip.aspx">VIP人才</a> <a href="/companydh/picture.aspx">照片简历</a> <a href="/companydh/recommand.aspx">推荐人才</a> <a href="/companydh/parttime.aspx">兼职人才</a> <a href="/companydh/map.aspx">人才地图</a> (<%= CurrentNavItem %>)</div>
