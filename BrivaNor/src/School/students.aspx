<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="students.aspx.cs" Inherits="BrivaNor.School.Students" %>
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
        <asp:Repeater ID="rp_students" runat="server">
            <ItemTemplate>
            <div><a href="/school/student.aspx?id=<%# Eval("id") %>"><%# Eval("name") %></a> <%# Eval("sex") %> <%# Eval("xl") %> <%# Eval("zy") %> <a href="/school/school.aspx?id=<%# Eval("school_id") %>"><%# Eval("school_name") %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <cc1:Pager ID="Pager1" runat="server" />
    </form>
</body>
</html>
