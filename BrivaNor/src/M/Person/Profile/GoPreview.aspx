<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GoPreview.aspx.cs" Inherits="BrivaNor.M.Person.Profile.GoPreview" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
</asp:Content>
