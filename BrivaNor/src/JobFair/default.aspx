<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="BrivaNor.JobFair.Default" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/JobFair/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/UC/Account/SideLogin.ascx" TagPrefix="uc" TagName="SideLogin" %>
<%@ Register Src="~/News/UC/TopNews.ascx" TagPrefix="uc" TagName="TopNews" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Nav ID="Nav1" runat="server" />
        <uc:SubNav ID="SubNav2" runat="server" />
        <uc:SideLogin ID="SideLogin1" runat="server" />
        <uc:TopNews ID="TopNews1" runat="server" PopNum="10" />
        <asp:HyperLink ID="link_news" runat="server" />
        <asp:Repeater ID="rp_ads" runat="server">
            <ItemTemplate>
            <a href="<%# Eval("Go_URL") %>"><%# Eval("Title") %></a>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Panel ID="Panel_data" runat="server">
        <asp:Repeater ID="rp_jobfairs" runat="server">
            <ItemTemplate>
            <div><a href="/jobfair/details.aspx?id=<%# Eval("id") %>"><%# Eval("title") %></a> <%# Eval("StartDate", "{0:yyyy-MM-dd}") %> - <%# Eval("EndDate", "{0:yyyy-MM-dd}") %> <%# Eval("address") %> <%# Eval("status") %></div>
        </ItemTemplate>
        </asp:Repeater>
        </asp:Panel>
        <asp:Panel ID="Panel_nodata" runat="server">暂无招聘会</asp:Panel>
        <cc1:Pager ID="Pager1" runat="server" />
    </form>
</body>
</html>
