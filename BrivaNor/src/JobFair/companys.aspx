<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="companys.aspx.cs" Inherits="BrivaNor.JobFair.Companys" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/JobFair/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>
<%@ Register Src="~/News/UC/TopNews.ascx" TagPrefix="uc" TagName="TopNews" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:Nav ID="Nav1" runat="server" />
    <uc:SubNav ID="SubNav2" runat="server" />
    <asp:Image ID="TopImage" runat="server" />
    <asp:HyperLink ID="link_download" runat="server" Text="邀请函" />
    <asp:HyperLink ID="link_map" runat="server" Text="展位图" />
    <asp:HyperLink ID="link_company" runat="server" Text="参会企业" />
    <asp:Label ID="l_Title" runat="server" />
    <asp:Panel ID="Panel_data" runat="server">
    <asp:Repeater ID="rp_companys" runat="server">
        <ItemTemplate>
            <div><a href="/companyhome/company.aspx?pn=<%# Eval("company_account_name") %>"><%# Eval("qyName") %></a> <%# Eval("zpzw") %></div>
        </ItemTemplate>
    </asp:Repeater>
        </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">暂无参会企业</asp:Panel>
    <cc1:Pager ID="Pager1" runat="server" />
    <asp:Repeater ID="rp_jobfairs" runat="server">
        <ItemTemplate>
            <div><a href="/jobfair/details.aspx?id=<%# Eval("id") %>"><%# Eval("title") %></a> <%# Eval("StartDate", "{0:yyyy-MM-dd}") %> - <%# Eval("EndDate", "{0:yyyy-MM-dd}") %> <%# Eval("address") %> <%# Eval("status") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <uc:TopNews ID="TopNews1" runat="server" PopNum="10" />
    <div>
    <%= JobFairName %>
    </div>
</body>
</html>
