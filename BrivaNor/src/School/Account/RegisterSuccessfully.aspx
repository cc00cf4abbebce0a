<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="registersuccessfully.aspx.cs" Inherits="BrivaNor.School.Account.RegisterSuccessfully" %>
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
    <p>注册成功！<a href="profile.aspx">完善院校基本资料</a> <a href="Default.aspx">进入管理中心</a></p>
</body>
</html>
