<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Person_WillJobManage.cs" Inherits="BrivaNor.Person_WillJobManage" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Person/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
                <div class="willjob">简历 <%# Eval("id") %> <%# Eval("JobPostText") %> <%# Eval("AddTime") %> <%# GetHtml() %> <a href="?Action=qz&amp;id=<%# Eval("id") %>">求职</a> <a href="?Action=Visible&amp;id=<%# Eval("id") %>">停止/恢复</a> <a href="?Action=Del&amp;id=<%# Eval("id") %>">删除</a></div>
            </ItemTemplate>
        </asp:Repeater>
        <div id="paging" runat="server"></div>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= s_User %>
    <%= status %>
    <%= _t %>
    <%= qzAjax %>
    <%= AjaxStr %>
    </div>
</body>
</html>
