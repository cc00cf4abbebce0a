<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Resume.aspx.cs" Inherits="BrivaNor.Hunter.Resume" %>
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
            <h1><%# Eval("DesirePostName") %></h1><div><%# Eval("Name") %> 现职 <%# Eval("NowPost") %> 现居 <%# Eval("NowCity") %> 学历 <%# Eval("EducationTypeName") %> 经验 <%# Eval("ExperienceTypeName") %> 薪资 <%# Eval("SalaryTypeName") %></div><div><%# Eval("DesirePostDescription") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater_resumes" runat="server">
        <ItemTemplate>
            <div><a href="/hunter/resume.aspx?id=<%# Eval("Hunter_Resume_ID") %>"><%# Eval("DesirePostName") %></a> <%# Eval("Name") %> <%# Eval("Sex") %> <%# Eval("EducationName") %> <%# Eval("WorkYear") %> <%# Eval("NowCity") %> <%# Eval("SalaryName") %> <%# Eval("AddDate", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <uc:HunterLinks ID="HunterLinks1" runat="server" />
</body>
</html>
