<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PartTime.aspx.cs" Inherits="BrivaNor.M.PersonDH.PartTime" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/PersonDH/UC/Job_List.ascx" TagPrefix="uc" TagName="Job_List" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Job_List ID="Job_List" runat="server" />
</asp:Content>
