<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="js_check_username.aspx.cs" Inherits="BrivaNor.Ajax.js_check_username" %>
