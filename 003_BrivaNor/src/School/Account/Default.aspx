<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.School.Account.Default" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Src="LeftMenu.ascx" TagPrefix="uc" TagName="LeftMenu" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:Nav ID="Nav2" runat="server" CurrentNavItem="School" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
    <uc:LeftMenu ID="LeftMenu1" runat="server" />
    <div>
    <p>slname: <%= slname %></p>
    <p>vipIsPast: <%= vipIsPast %></p>
    <p>lookCount: <%= lookCount %></p>
    <p>logTime: <%= logTime %></p>
    <p><img src="/school/Logo/<%= imgUrl %>" alt="" /> imgIsPast: <%= imgIsPast %> <a href="Default.aspx?Action=pic">pic</a></p>
    <p>studentCount: <%= studentCount %></p>
    <p>messageCount: <%= messageCount %></p>
    </div>
</body>
</html>
