<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditProfile.aspx.cs" Inherits="BrivaNor.Admin.Company.EditProfile" %>
<%@ Register Src="~/Company/Profile/UC_CompanyDetails.ascx" TagPrefix="uc" TagName="UC_CompanyDetails" %>
<%@ Register Src="~/Company/Profile/UC_Contact.ascx" TagPrefix="uc" TagName="UC_Contact" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:UC_CompanyDetails ID="UC_CompanyDetails1" runat="server" />
        <uc:UC_Contact ID="UC_Contact1" runat="server" />
    </form>
</body>
</html>
