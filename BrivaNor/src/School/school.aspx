<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="school.aspx.cs" Inherits="BrivaNor.School.School" %>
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
    <div>学校 <asp:Label ID="l_SchoolName" runat="server" /></div>
    <div>类型 <asp:Label ID="l_SchoolType" runat="server" /></div>
    <div>规模 <asp:Label ID="l_SchoolSize" runat="server" /></div>
    <div>创办 <asp:Label ID="l_StartDate" runat="server" /></div>
    <div>地区 <asp:Label ID="l_City" runat="server" /></div>
    <div>简介 <asp:Label ID="l_desp" runat="server" /></div>
    <div>联系人 <asp:Label ID="l_contact_person" runat="server" /></div>
    <div>电话 <asp:Label ID="l_contact_tel" runat="server" /></div>
    <div>邮箱 <asp:Label ID="l_email" runat="server" /></div>
    <div>地址 <asp:Label ID="l_address" runat="server" /></div>
    <div>
    <%= SchoolName %>
    </div>
</body>
</html>
