<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyResume.aspx.cs" Inherits="BrivaNor.M.MyResume" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
</asp:Content>
