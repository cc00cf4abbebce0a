<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Footer.ascx.cs" Inherits="ralraTia.Footer" %>
<div>数据中心</div>
