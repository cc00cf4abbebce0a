<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Camera.aspx.cs" Inherits="BrivaNor.Person.Profile.Camera" MasterPageFile="~/Person/Default.Master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
</asp:Content>
