<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="messages.aspx.cs" Inherits="BrivaNor.School.Messages" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Src="~/School/UCSide.ascx" TagPrefix="uc" TagName="UCSide" %>
<%@ Register Src="~/UC/AD/FastAD.ascx" TagPrefix="uc" TagName="FastAD" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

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
        <uc:UCSide ID="UCSide1" runat="server" />
        <uc:FastAD ID="FastAD1" runat="server" AdTypeID="2" ClassName="ad" />
        <asp:Repeater ID="rp_news" runat="server">
            <ItemTemplate>
            <div><a href="/school/message.aspx?id=<%# Eval("id") %>"><%# Eval("sl_title") %></a> <a href="/school/school.aspx?id=<%# Eval("school_id") %>"><%# Eval("School_name") %></a> <%# Eval("sl_time", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <cc1:Pager ID="Pager1" runat="server" />
    </form>
</body>
</html>
