<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="js_check_person_login.aspx.cs" Inherits="BrivaNor.Ajax.js_check_person_login" %>
