<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftDH.ascx.cs" Inherits="BrivaNor.Company.LeftDH" %>

