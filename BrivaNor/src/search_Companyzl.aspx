<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="search_Companyzl.aspx.cs" Inherits="BrivaNor.search_Companyzl" %>
<%@ Register Src="~/ascx/PageTop.ascx" TagPrefix="uc" TagName="ascx_PageTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop ID="PageTop" runat="server" />
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/post.aspx?pn=<%# Eval("qyname") %>&id=<%# Eval("id") %>"><%# Eval("zpzw") %></a> <%# Eval("zpmoney") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Label ID="LbRecord" runat="server" />
        <asp:Label ID="CurrentPage" runat="server" />
        <asp:Label ID="TotalPage" runat="server" />
        <asp:Label ID="LbPageRecord" runat="server" />
        <asp:HyperLink ID="Linkhead" runat="server" />
        <asp:HyperLink ID="LinkPrev" runat="server" />
        <asp:HyperLink ID="LinkNext" runat="server" />
        <asp:HyperLink ID="LinkFoot" runat="server" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= s_style %>
    </div>
</body>
</html>
