<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Person.Profile.Default" MasterPageFile="~/Person/Default.Master" %>
<%@ Register Src="~/Person/Profile/UC_EditProfile.ascx" TagPrefix="uc" TagName="UC_EditProfile" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:UC_EditProfile ID="UC_EditProfile1" runat="server" />
</asp:Content>
