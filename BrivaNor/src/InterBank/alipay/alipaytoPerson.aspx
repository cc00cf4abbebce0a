<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="alipaytoPerson.aspx.cs" Inherits="BrivaNor.InterBank.alipay.alipaytoPerson" %>
