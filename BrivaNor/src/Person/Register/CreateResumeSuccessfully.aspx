<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateResumeSuccessfully.aspx.cs" Inherits="BrivaNor.Person.Register.CreateResumeSuccessfully" %>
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
    <a href="AddWillJob.aspx">填写求职意向</a>
</body>
</html>
