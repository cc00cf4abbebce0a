<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChindIndex.aspx.cs" Inherits="BrivaNor.ChindIndex" %>
