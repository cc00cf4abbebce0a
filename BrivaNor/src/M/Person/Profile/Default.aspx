<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Person.Profile.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/Person/Profile/UC_EditProfile.ascx" TagPrefix="uc" TagName="UC_EditProfile" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:UC_EditProfile ID="UC_EditProfile1" runat="server" />
</asp:Content>
