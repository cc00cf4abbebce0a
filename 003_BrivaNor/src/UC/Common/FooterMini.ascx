<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FooterMini.ascx.cs" Inherits="BrivaNor.UC.Common.FooterMini" %>

