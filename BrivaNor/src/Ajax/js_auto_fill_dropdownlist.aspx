<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="js_auto_fill_dropdownlist.aspx.cs" Inherits="BrivaNor.Ajax.js_auto_fill_dropdownlist" %>
