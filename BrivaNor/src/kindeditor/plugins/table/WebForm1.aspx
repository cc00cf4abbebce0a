<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="BrivaNor.kindeditor.plugins.table.WebForm1" %>
<form id="form1" runat="server"></form>
