<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Manage_Message.aspx.cs" Inherits="BrivaNor.School.Manage_Message" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="PageTop2" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="PageFooter" %>
<%@ Register Src="~/School/left_DH.ascx" TagPrefix="uc" TagName="left_DH" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop2 ID="PageTop2" runat="server" />
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate><p class="item"><a href="/School/message.aspx?id=<%# Eval("id") %>"><%# Eval("sl_title") %></a> <%# Eval("sl_time") %> <a href="AddMessage.aspx?Action=Edit&amp;id=<%# Eval("id") %>">修改</a> <a href="Manage_Message.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></p></ItemTemplate>
        </asp:Repeater>
        <uc:PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
