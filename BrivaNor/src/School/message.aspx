<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="message.aspx.cs" Inherits="BrivaNor.School.Message" %>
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
    <asp:Label ID="l_date" runat="server" />
    <asp:Label ID="l_NewsContent" runat="server" />
    <div>
    <%= NewsTitle %>
    <%= SchoolName %>
    </div>
</body>
</html>
