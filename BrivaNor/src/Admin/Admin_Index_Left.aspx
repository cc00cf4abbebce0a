<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Index_Left.aspx.cs" Inherits="BrivaNor.Admin_Admin_Index_Left" %>
<%@ Register Src="~/Admin/ascx/daohang.ascx" TagPrefix="uc" TagName="daohang" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>导航</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:Label ID="Label1" runat="server" />（<asp:Label ID="Label2" runat="server" />）</p>
        <uc:daohang ID="daohang1" runat="server" />
    </form>
    <p>当前版本：<%= my_Version %>，最新版本：<%= gf_Version %></p>
</body>
</html>
