<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Recommand.aspx.cs" Inherits="BrivaNor.CompanyDH.Recommand" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/CompanyDH/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/CompanyDH/UC/Filter.ascx" TagPrefix="uc" TagName="Filter" %>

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
    <asp:PlaceHolder ID="PlaceHolder_List" runat="server">
    </asp:PlaceHolder>
</body>
</html>
