<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.CompanyDH.Default" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/CompanyDH/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>
<%@ Register Src="~/UC/AD/FastAD.ascx" TagPrefix="uc" TagName="FastAD" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Nav ID="Nav1" runat="server" />
        <uc:SubNav ID="SubNav1" runat="server" />
        <uc:DropDownList ID="DDL_Experience" runat="server" />
        <uc:DropDownList ID="DDL_Edu" runat="server" />
        <uc:PopDivSelecter ID="DDL_JobTree" runat="server" />
        <uc:DropDownList ID="DDL_Age" runat="server" />
        <uc:PopDivSelecter ID="DDL_ExpectCity" runat="server" />
        <uc:DropDownList ID="DDL_Sex" runat="server" />
        <uc:DropDownList ID="DDL_PublishDate" runat="server" />
        <uc:FastAD ID="FastAD1" runat="server" AdTypeID="2" ClassName="ad" />
        <asp:Repeater ID="rp_recommand_job_tree" runat="server">
            <ItemTemplate>
            <a href="/companydh/latest.aspx?job=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_Resumes" runat="server">
            <ItemTemplate>
            <div><a href="/PersonHome/Resume.aspx?id=<%# Eval("ResumeID") %>"><%# Eval("RealName") %></a> <%# Eval("Sex") %> <%# Eval("Age") %> <%# Eval("EducationTypeName") %> <%# Eval("ExperienceName") %> <%# Eval("JobTreeName") %> <%# Eval("WorkCityName") %> <%# Eval("SalaryTypeName") %> <%# Eval("LatestUpdate", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_trade_tree" runat="server">
            <ItemTemplate>
            <a href="/companydh/latest.aspx?trade=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_job_tree" runat="server">
            <ItemTemplate>
            <a href="/companydh/latest.aspx?job=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
