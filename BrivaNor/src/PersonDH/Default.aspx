<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.PersonDH.Default" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/PersonDH/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/PersonDH/UC/SearchJobs.ascx" TagPrefix="uc" TagName="SearchJobs" %>
<%@ Register Src="~/UC/Account/SideLogin.ascx" TagPrefix="uc" TagName="SideLogin" %>
<%@ Register Src="~/UC/AD/FastAD.ascx" TagPrefix="uc" TagName="FastAD" %>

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
        <uc:SubNav ID="SubNav1" runat="server" />
        <uc:SearchJobs ID="SearchJobs1" runat="server" />
        <uc:SideLogin ID="SideLogin1" runat="server" />
        <uc:FastAD ID="FastAD1" runat="server" AdTypeID="2" ClassName="ad" />
        <asp:Repeater ID="rp_post_famous" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/company.aspx?pn=<%# Eval("CompanyPname") %>"><%# Eval("CompanyName") %></a> <%# Eval("Money") %> <%# Eval("NewLabel") %> <%# Eval("PostHtml") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_post_latest" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/company.aspx?pn=<%# Eval("CompanyPname") %>"><%# Eval("CompanyName") %></a> <%# Eval("Money") %> <%# Eval("NewLabel") %> <%# Eval("PostHtml") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_post_urgent" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/company.aspx?pn=<%# Eval("CompanyPname") %>"><%# Eval("CompanyName") %></a> <%# Eval("Money") %> <%# Eval("NewLabel") %> <%# Eval("PostHtml") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_post_high" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/company.aspx?pn=<%# Eval("CompanyPname") %>"><%# Eval("CompanyName") %></a> <%# Eval("Money") %> <%# Eval("NewLabel") %> <%# Eval("PostHtml") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_post_shixi" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/company.aspx?pn=<%# Eval("CompanyPname") %>"><%# Eval("CompanyName") %></a> <%# Eval("Money") %> <%# Eval("NewLabel") %> <%# Eval("PostHtml") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Label ID="l_JobsLinksHtml" runat="server" />
    </form>
</body>
</html>
