<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GoUrl.aspx.cs" Inherits="BrivaNor.M.WeiXin.GoUrl" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
</asp:Content>
