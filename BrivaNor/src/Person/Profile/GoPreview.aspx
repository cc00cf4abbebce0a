<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GoPreview.aspx.cs" Inherits="BrivaNor.Person.Profile.GoPreview" MasterPageFile="~/Person/Default.Master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
</asp:Content>
