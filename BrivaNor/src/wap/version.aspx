<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="version.aspx.cs" Inherits="BrivaNor.wap.version" %>
