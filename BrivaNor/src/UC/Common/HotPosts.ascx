<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="HotPosts.ascx.cs" Inherits="BrivaNor.UC.Common.HotPosts" %>
