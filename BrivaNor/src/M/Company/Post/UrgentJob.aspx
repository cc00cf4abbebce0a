<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UrgentJob.aspx.cs" Inherits="BrivaNor.M.Company.Post.UrgentJob" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/Company/Post/UC_PostList.ascx" TagPrefix="uc" TagName="UC_PostList" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:UC_PostList ID="UC_PostList1" runat="server" />
</asp:Content>
