<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonYear.aspx.cs" Inherits="ralraTia.FusionDate.PersonYear" %>
