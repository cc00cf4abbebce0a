<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VideoDefault.aspx.cs" Inherits="BrivaNor.Video.Default" %>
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
        <asp:DataList ID="qyMovie" runat="server">
            <ItemTemplate>
            <a href="/companyhome/company.aspx?pn=<%# Eval("pname") %>"><%# Eval("qyname") %></a> <%# Eval("qyhy") %> <%# Eval("qyrycount") %>
        </ItemTemplate>
        </asp:DataList>
        <asp:Repeater ID="qzxx" runat="server">
            <ItemTemplate>
            <div><a href="/PersonHome/Resume.aspx?pname=<%# Eval("pname") %>"><%# Eval("realname") %></a> <%# Eval("sex") %> <%# Eval("xianjudi") %> <%# Eval("studylevel") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <div id="paging" runat="server"></div>
        <asp:Repeater ID="Rpnews" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/company.aspx?pn=<%# Eval("pname") %>"><%# Eval("qyname") %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="RP_status" runat="server">
            <ItemTemplate>
            <div><a href="/PersonHome/Resume.aspx?id=<%# Eval("id") %>"><%# Eval("realname") %></a> <%# Eval("sex") %> <%# Eval("studylevel") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= s_style %>
    <%= rightTjVideo %>
    <%= fzclass %>
    <%= fzName %>
    <%= fz_key %>
    <%= fz_de %>
    </div>
</body>
</html>
