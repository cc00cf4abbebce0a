<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Resumes_Water_list.ascx.cs" Inherits="BrivaNor.CompanyDH.UC.Resumes_Water_list" %>
<%@ Register Src="~/CompanyDH/UC/ListToolbar4WaterPage.ascx" TagPrefix="uc" TagName="ListToolbar4WaterPage" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<h2><%= ListTitle %></h2>
共 <asp:Label ID="l_total" runat="server" /> 份简历
<uc:ListToolbar4WaterPage ID="ListToolbar1" runat="server" />
<asp:Panel ID="Panel_data" runat="server">
<asp:Repeater ID="rp_Resumes" runat="server">
    <ItemTemplate>
            <div><a href="/PersonHome/Resume.aspx?id=<%# Eval("ResumeID") %>"><%# Eval("RealName") %></a> <%# Eval("Sex") %> <%# Eval("Age") %> <%# Eval("EducationTypeName") %> <%# Eval("ExperienceName") %> <%# Eval("JobTreeName") %> <%# Eval("WorkCityName") %> <%# Eval("SalaryTypeName") %> <%# Eval("LatestUpdate", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
</asp:Repeater>
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">暂无简历</asp:Panel>
<cc1:Pager ID="Pager1" runat="server" />

