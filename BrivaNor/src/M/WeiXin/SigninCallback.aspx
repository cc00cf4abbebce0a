<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SigninCallback.aspx.cs" Inherits="BrivaNor.M.WeiXin.SigninCallback" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
</asp:Content>
