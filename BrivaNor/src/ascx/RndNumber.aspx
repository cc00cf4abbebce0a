<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Class1.aspx.cs" Inherits="BrivaNor.ascx_RndNumber" %>
<form id="form1" runat="server"></form>
