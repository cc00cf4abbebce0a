<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="footer.ascx.cs" Inherits="BrivaNor.wap.footer" %>
<div>
    <a href="about.aspx?Action=gywm">关于我们</a> | <a href="about.aspx?Action=lxwm">联系我们</a>
    <p><%= bq %></p>
</div>
