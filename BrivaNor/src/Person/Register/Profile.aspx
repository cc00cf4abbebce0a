<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Profile.aspx.cs" Inherits="BrivaNor.Person.Register.Profile" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Src="~/Person/Profile/UC_EditProfile.ascx" TagPrefix="uc" TagName="UC_EditProfile" %>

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
        <uc:Nav ID="Nav2" runat="server" />
        <uc:HotPosts ID="HotPosts1" runat="server" />
        <uc:UC_EditProfile ID="UC_EditProfile1" runat="server" />
    </form>
</body>
</html>
