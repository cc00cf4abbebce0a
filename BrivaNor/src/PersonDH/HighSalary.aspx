<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.PersonDH.HighSalary" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/PersonDH/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/PersonDH/UC/Filter.ascx" TagPrefix="uc" TagName="Filter" %>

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
