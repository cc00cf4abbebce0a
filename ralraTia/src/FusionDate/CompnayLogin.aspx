<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompnayLogin.aspx.cs" Inherits="ralraTia.FusionDate.CompnayLogin" %>
