<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="registrationprotocol.aspx.cs" Inherits="BrivaNor.School.Account.RegistrationProtocol" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:Nav ID="Nav2" runat="server" CurrentNavItem="School" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
    <asp:Label ID="l_RegisterReadMe" runat="server" />
</body>
</html>
