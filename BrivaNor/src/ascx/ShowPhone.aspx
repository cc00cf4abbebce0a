<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowPhone.aspx.cs" Inherits="BrivaNor.ascx.ShowPhone" %>
