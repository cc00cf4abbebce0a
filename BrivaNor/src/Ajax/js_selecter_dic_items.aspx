<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="js_selecter_dic_items.aspx.cs" Inherits="BrivaNor.Ajax.js_selecter_dic_items" %><%= html %>
