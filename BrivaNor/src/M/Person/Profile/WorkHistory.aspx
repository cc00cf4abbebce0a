<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WorkHistory.aspx.cs" Inherits="BrivaNor.M.Person.Profile.WorkHistory" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/Person/Profile/UC_WorkHistory.ascx" TagPrefix="uc" TagName="UC_WorkHistory" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:UC_WorkHistory ID="UC_WorkHistory1" runat="server" />
</asp:Content>
