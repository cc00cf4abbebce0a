<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GoSignin.aspx.cs" Inherits="BrivaNor.M.WeiXin.GoSignin" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
</asp:Content>
