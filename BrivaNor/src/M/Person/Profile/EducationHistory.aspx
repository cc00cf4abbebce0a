<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EducationHistory.aspx.cs" Inherits="BrivaNor.M.Person.Profile.EducationHistory" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/Person/Profile/UC_EducationHistory.ascx" TagPrefix="uc" TagName="UC_EducationHistory" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:UC_EducationHistory ID="UC_EducationHistory1" runat="server" />
</asp:Content>
