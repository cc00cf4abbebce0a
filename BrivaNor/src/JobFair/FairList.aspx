<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FairList.cs" Inherits="BrivaNor.JobFair.FairList" %>
<%@ Register Src="~/ascx/JobFair.ascx" TagPrefix="uc" TagName="JobFair" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:JobFair ID="PageTop" runat="server" />
        <div id="pic" runat="server"></div>
        <div id="div_content" runat="server"></div>
        <div id="div_table" runat="server"></div>
        <asp:Repeater ID="RPList" runat="server">
            <ItemTemplate>
            <div><%# Eval("qyName") %> <%# Eval("zpzw") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <div id="paging" runat="server"></div>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= s_style %>
    <%= _title %>
    <%= _zhPic %>
    <%= _qyh %>
    <%= _topPic %>
    <%= _content %>
    </div>
</body>
</html>
