<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WorkHistory.aspx.cs" Inherits="BrivaNor.Person.Profile.WorkHistory" MasterPageFile="~/Person/Default.Master" %>
<%@ Register Src="~/Person/Profile/uc_WorkHistory.ascx" TagPrefix="uc" TagName="UC_WorkHistory" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:UC_WorkHistory ID="UC_WorkHistory1" runat="server" />
</asp:Content>
