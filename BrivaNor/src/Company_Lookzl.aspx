<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_Lookzl.aspx.cs" Inherits="BrivaNor.Company_Lookzl" %>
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
        <asp:Repeater ID="AllInfo" runat="server" Visible="false">
            <ItemTemplate>
            <h2><%# Server.HtmlEncode(Convert.ToString(Eval("zpzw"))) %></h2><div>人数 <%# Eval("zprs") %> 地点 <%# Eval("zpfrom") %> 薪资 <%# Eval("zpmoney") %> 联系人 <%# Eval("zpman") %> <%# Eval("zpmobile") %> <%# Eval("zpemail") %></div><div><%# Eval("zpother") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="Rp1" runat="server">
            <ItemTemplate>
            <h1><%# Server.HtmlEncode(Convert.ToString(Eval("qyname"))) %></h1>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="Rp2" runat="server">
            <ItemTemplate>
            <div>联系人 <%# Eval("qylxr") %> 电话 <%# Eval("qylxmobile") %> 邮箱 <%# Eval("qyemail") %> 地址 <%# Eval("qydizhi") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="GuestBookRP" runat="server">
            <ItemTemplate>
            <div><%# Eval("username") %>: <%# Eval("neirong") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Label ID="show_Rp2" runat="server" />
        <asp:Repeater ID="company_rightBasemeans" runat="server">
            <ItemTemplate>
            <div><%# Eval("qytype") %> <%# Eval("qyhy") %> <%# Eval("qyrycount") %> <%# Eval("qyfrom") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="Rp3" runat="server">
            <ItemTemplate>
            <div><a href="/Company_Lookzl.aspx?pn=<%# Eval("qyname") %>&id=<%# Eval("id") %>"><%# Server.HtmlEncode(Convert.ToString(Eval("zpzw"))) %></a> <%# Eval("uptime", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="VIPCompany" runat="server">
            <ItemTemplate>
            <div><a href="/Company_Lookzl.aspx?pn=<%# Eval("pname") %>"><%# Server.HtmlEncode(Convert.ToString(Eval("qyname"))) %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="Rp4" runat="server">
            <ItemTemplate>
            <div><a href="/Company_Lookzl.aspx?pn=<%# Eval("pname") %>"><%# Server.HtmlEncode(Convert.ToString(Eval("qyname"))) %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= qpn %>
    <%= qid %>
    <%= s_qyname %>
    <%= s_zw %>
    <%= s_mapKey %>
    <%= s_isPast %>
    <%= s_famous %>
    <%= s_ShoworDisable %>
    <div><%= _content %></div>
    <%= _pic %>
    <%= s_style %>
    <%= VideoUrl %>
    <%= zwid %>
    </div>
</body>
</html>
