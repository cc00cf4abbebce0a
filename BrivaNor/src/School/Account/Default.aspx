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
    <p>院校用户：<%= slname %></p>
    <p>会员状态：<%= vipIsPast %></p>
    <p>浏览次数：<%= lookCount %></p>
    <p>更新时间：<%= logTime %></p>
    <p><img src="/school/Logo/<%= imgUrl %>" alt="" /> 图片招聘：<%= imgIsPast %> <a href="Default.aspx?Action=pic">提交</a></p>
    <p>毕业生信息：<%= studentCount %>条</p>
    <p>校园活动信息：<%= messageCount %>条</p>
    </div>
</body>
</html>
