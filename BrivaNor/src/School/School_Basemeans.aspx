<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="School_Basemeans.aspx.cs" Inherits="BrivaNor.School.School_Basemeans" %>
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
        <asp:Repeater ID="school" runat="server">
            <ItemTemplate>
            <h1><%# Eval("slname") %></h1><div><%# Eval("slclass") %> <%# Eval("slnum") %> <%# Eval("slfromName") %> <%# Eval("sllxr") %> <%# Eval("sldh") %></div><div><%# Eval("sljj") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= s_style %>
    <%= slCookieName %>
    <%= slname %>
    <%= isPast %>
    <%= slimg %>
    </div>
</body>
</html>
