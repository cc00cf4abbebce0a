<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Menu.ascx.cs" Inherits="BrivaNor.Company.Hunter.Menu" %>

