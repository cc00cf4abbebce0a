<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RegistrationProtocol.aspx.cs" Inherits="BrivaNor.Person.Register.RegistrationProtocol" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:Nav ID="Nav2" runat="server" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
    <asp:Label ID="l_RegisterReadMe" runat="server" />
</body>
</html>
