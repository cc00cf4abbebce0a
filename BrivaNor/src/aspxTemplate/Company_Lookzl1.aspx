<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_Lookzl1.aspx.cs" Inherits="BrivaNor.aspxTemplate.Company_Lookzl1" %>
<%@ Register Src="~/ascx/PageTop.ascx" TagPrefix="uc" TagName="ascx_PageTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title><%= s_qyname %></title>
    <link href="<%= s_style %>/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop ID="PageTop" runat="server" />
        <asp:Repeater ID="Rp1" runat="server">
            <ItemTemplate>
                <h1><%# Eval("qyname") %></h1>
                <div>性质：<%# Eval("qytype") %> 行业：<%# Eval("qyhy") %> 地区：<%# Eval("qyfrom") %> 规模：<%# Eval("qyrycount") %></div>
                <div><%# Eval("qyjj") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <div>网址：<a href="<%= s_qyhttp %>" target="_blank"><%= s_qyhttp %></a> <% if (s_mapKey != "") { %><a href="/Map/Default.aspx?key=<%= s_mapKey %>">地图</a><% } %></div>
        <h2>招聘职位</h2>
        <asp:DataList ID="qyzz" runat="server">
            <ItemTemplate>
                <a href="/CompanyHome/Post.aspx?pn=<%# Eval("qyname") %>&amp;id=<%# Eval("id") %>"><%# getTitle() %></a> <%# Eval("zprs") %>人 <%# Eval("addtime") %>
            </ItemTemplate>
        </asp:DataList>
        <h2>联系方式</h2>
        <asp:Repeater ID="lxfs" runat="server">
            <ItemTemplate>
                <div><%# Eval("zpzw") %>：<%# Eval("zpman") %> <%# Eval("zpmobile") %> <%# Eval("zpemail") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <h2>名企推荐</h2>
        <asp:Repeater ID="VIPCompany" runat="server">
            <ItemTemplate><a href="/CompanyHome/Company.aspx?pn=<%# Eval("pname") %>"><%# Eval("qyname") %></a> </ItemTemplate>
        </asp:Repeater>
        <h2>最新企业</h2>
        <asp:Repeater ID="Rp4" runat="server">
            <ItemTemplate><a href="/CompanyHome/Company.aspx?pn=<%# Eval("pname") %>"><%# Eval("qyname") %></a> </ItemTemplate>
        </asp:Repeater>
        <div><%= s_isPast %></div>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
