<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompanyReg.aspx.cs" Inherits="ralraTia.FusionDate.CompanyReg" %>
