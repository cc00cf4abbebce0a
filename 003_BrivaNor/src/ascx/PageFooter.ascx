<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="../ascx_PageFooter.ascx.cs" Inherits="BrivaNor.ascx_PageFooter" %>

<div>
<%= nowTime %>
<%= Copyright %>
<%= LoadTime %>
<%= Version %>
</div>
