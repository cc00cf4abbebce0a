<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SubNav.ascx.cs" Inherits="BrivaNor.News.UC.SubNav" %>

