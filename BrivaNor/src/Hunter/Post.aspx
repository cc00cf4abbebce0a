<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Post.aspx.cs" Inherits="BrivaNor.Hunter.Post" %>
<%@ Register Src="~/UC/Common/TopBar.ascx" TagPrefix="uc" TagName="TopBar" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Hunter/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/Hunter/UC/HunterLinks.ascx" TagPrefix="uc" TagName="HunterLinks" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:TopBar ID="TopBar1" runat="server" />
    <uc:Nav ID="Nav" runat="server" />
    <uc:SubNav ID="SubNav" runat="server" />
    <asp:Repeater ID="show" runat="server">
        <ItemTemplate>
            <h1><%# Eval("jobclass") %></h1><div><%# Eval("jobtitle") %> <%# Eval("qyname") %> 地点 <%# Eval("jobfrom") %> 经验 <%# Eval("jobyear") %> 薪资 <%# Eval("Salary") %> 人数 <%# Eval("jobman") %> 学历 <%# Eval("jobxl") %> <%# Eval("jobxz") %></div><div><%# Eval("body1") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater_posts" runat="server">
        <ItemTemplate>
            <div><a href="/hunter/post.aspx?id=<%# Eval("Hunter_Post_ID") %>"><%# Eval("PostName") %></a> <%# Eval("CompanyName") %> <%# Eval("WorkCity") %> <%# Eval("Salary") %> <%# Eval("Education") %> <%# Eval("WorkExperience") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <uc:HunterLinks ID="HunterLinks1" runat="server" />
</body>
</html>
