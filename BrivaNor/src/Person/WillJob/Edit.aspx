<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit.aspx.cs" Inherits="BrivaNor.Person.WillJob.Edit" MasterPageFile="~/Person/Default.Master" %>
<%@ Register Src="~/Person/WillJob/UC_Edit.ascx" TagPrefix="uc" TagName="UC_Edit" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:UC_Edit ID="UC_Edit1" runat="server" />
</asp:Content>
