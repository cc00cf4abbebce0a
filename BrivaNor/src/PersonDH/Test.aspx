<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.PersonDH.Test" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/PersonDH/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/PersonDH/UC/SearchJobs.ascx" TagPrefix="uc" TagName="SearchJobs" %>
<%@ Register Src="~/UC/Account/SideLogin.ascx" TagPrefix="uc" TagName="SideLogin" %>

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
        <asp:Panel ID="p_test_list" runat="server">
            <a href="Test.aspx?id=1">职业倾向测评</a>
            <a href="Test.aspx?id=2">职业能力测评</a>
        </asp:Panel>
        <asp:Panel ID="p_test_content" runat="server" Visible="false">
            <div class="test">职业测评 <%= Request.QueryString["id"] %></div>
        </asp:Panel>
        <uc:SearchJobs ID="SearchJobs1" runat="server" />
        <uc:SideLogin ID="SideLogin1" runat="server" />
        <asp:Repeater ID="rp_post_famous" runat="server">
            <ItemTemplate>
                <div class="post"><a href="/companyhome/post.aspx?pn=<%# Eval("CompanyPname") %>&amp;id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a> <%# Eval("CompanyName") %> <%# Eval("Money") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_post_high" runat="server">
            <ItemTemplate>
                <div class="post"><a href="/companyhome/post.aspx?pn=<%# Eval("CompanyPname") %>&amp;id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a> <%# Eval("CompanyName") %> <%# Eval("Money") %></div>
            </ItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
