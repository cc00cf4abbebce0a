<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonSf2.aspx.cs" Inherits="ralraTia.FusionDate.PersonSf2" %>
