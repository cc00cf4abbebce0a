<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SubNav.ascx.cs" Inherits="BrivaNor.JobFair.UC.SubNav" %>

<div class="subnav"><a href="/jobfair/default.aspx">招聘会</a> (<%= CurrentNavItem %>)</div>
