<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompanyRegFrom.aspx.cs" Inherits="ralraTia.FusionDate.CompanyRegFrom" %>
