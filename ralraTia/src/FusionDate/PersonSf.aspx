<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonSf.aspx.cs" Inherits="ralraTia.FusionDate.PersonSf" %>
