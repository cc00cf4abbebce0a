<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompanyGold.aspx.cs" Inherits="ralraTia.FusionDate.CompanyGold" %>
