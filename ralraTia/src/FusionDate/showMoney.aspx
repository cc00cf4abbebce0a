<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="showMoney.aspx.cs" Inherits="ralraTia.FusionDate.showMoney" %>
