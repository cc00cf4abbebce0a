<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Picture.aspx.cs" Inherits="BrivaNor.CompanyDH.Picture" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/CompanyDH/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/CompanyDH/UC/Filter.ascx" TagPrefix="uc" TagName="Filter" %>
<%@ Register Src="~/CompanyDH/UC/Resumes_Water_list.ascx" TagPrefix="uc" TagName="Resumes_Water_list" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:Nav ID="Nav1" runat="server" />
    <uc:SubNav ID="SubNav1" runat="server" />
    <uc:Filter ID="Filter1" runat="server" />
    <uc:Resumes_Water_list ID="Resumes_Water_list1" runat="server" />
</body>
</html>
