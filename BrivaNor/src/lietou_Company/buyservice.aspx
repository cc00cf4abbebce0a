<%@ Page Language="C#" MasterPageFile="Default.Master" AutoEventWireup="true" CodeBehind="buyservice.aspx.cs" Inherits="BrivaNor.lietou_Company.buyservice" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><%= gs.CompanyName %> <%= UI.Phone %></p>
</asp:Content>
