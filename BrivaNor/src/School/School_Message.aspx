<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="School_Message.aspx.cs" Inherits="BrivaNor.School.School_Message" %>
<%@ Register Src="~/ascx/PageTop.ascx" TagPrefix="uc" TagName="ascx_PageTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop ID="PageTop" runat="server" />
        <asp:Repeater ID="C_student" runat="server">
            <ItemTemplate>
            <div><a href="/school/student.aspx?id=<%# Eval("id") %>"><%# Eval("name") %></a> <%# Eval("xl") %> <%# Eval("zy") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="newList" runat="server">
            <ItemTemplate>
            <div><a href="/school/message.aspx?id=<%# Eval("id") %>"><%# Eval("sl_title") %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="school_news" runat="server">
            <ItemTemplate>
            <h1><%# Eval("sl_title") %></h1><div><%# Eval("sl_time", "{0:yyyy-MM-dd}") %></div><div><%# Eval("sl_Content") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= s_style %>
    <%= slCookieName %>
    <%= slname %>
    <%= isPast %>
    </div>
</body>
</html>
