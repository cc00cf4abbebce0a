<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="student.aspx.cs" Inherits="BrivaNor.School.Student" %>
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
    <h1><asp:Label ID="l_SchoolName2" runat="server" /></h1>
    <asp:Image ID="img_v_logo" runat="server" />
    <asp:Repeater ID="rp_students" runat="server">
        <ItemTemplate>
            <div><a href="/school/student.aspx?id=<%# Eval("id") %>"><%# Eval("name") %></a> <%# Eval("sex") %> <%# Eval("xl") %> <%# Eval("zy") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="school_message" runat="server">
        <ItemTemplate>
            <div><a href="/school/message.aspx?id=<%# Eval("id") %>"><%# Eval("sl_title") %></a> <%# Eval("sl_time", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Label ID="l_name" runat="server" />
    <asp:Label ID="l_sex" runat="server" />
    <asp:Label ID="birthday" runat="server" />
    <asp:Label ID="bytime" runat="server" />
    <asp:Label ID="l_City" runat="server" />
    <asp:Label ID="l_huji" runat="server" />
    <asp:Label ID="l_zy" runat="server" />
    <asp:Label ID="xlText" runat="server" />
    <asp:Label ID="l_money" runat="server" />
    <asp:Label ID="l_Post" runat="server" />
    <asp:Label ID="zycjText" runat="server" />
    <asp:Label ID="sxqkText" runat="server" />
    <asp:Label ID="zsText" runat="server" />
    <asp:Label ID="xypyText" runat="server" />
    <asp:Label ID="l_lxdh" runat="server" />
    <asp:Label ID="l_email" runat="server" />
    <asp:Label ID="l_address" runat="server" />
    <div>
    <%= SchoolName %>
    </div>
</body>
</html>
