<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateAccountSuccessfully.aspx.cs" Inherits="BrivaNor.Person.Register.CreateAccountSuccessfully" %>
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
    <a href="Profile.aspx">填写个人资料</a>
</body>
</html>
