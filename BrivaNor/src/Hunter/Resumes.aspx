<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Resumes.aspx.cs" Inherits="BrivaNor.Hunter.Resumes" %>
<%@ Register Src="~/UC/Common/TopBar.ascx" TagPrefix="uc" TagName="TopBar" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Hunter/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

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
    <asp:Repeater ID="rp_Filter_Salary" runat="server">
        <ItemTemplate>
            <a href="?salary=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rp_Filter_JobTree" runat="server">
        <ItemTemplate>
            <a href="?job=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Panel ID="Panel_data" runat="server">
    <asp:Repeater ID="Repeater_resums" runat="server">
        <ItemTemplate>
            <div><a href="/hunter/resume.aspx?id=<%# Eval("Hunter_Resume_ID") %>"><%# Eval("DesirePostName") %></a> <%# Eval("Name") %> <%# Eval("Sex") %> <%# Eval("EducationName") %> <%# Eval("WorkYear") %> <%# Eval("NowCity") %> <%# Eval("SalaryName") %> <%# Eval("AddDate", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">暂无简历</asp:Panel>
    <cc1:Pager ID="Pager1" runat="server" />
    <div>
    <%= job_p %>
    <%= salary_p %>
    </div>
</body>
</html>
