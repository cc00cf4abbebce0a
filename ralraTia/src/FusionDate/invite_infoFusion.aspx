<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="invite_infoFusion.aspx.cs" Inherits="ralraTia.FusionDate.invite_infoFusion" %>
