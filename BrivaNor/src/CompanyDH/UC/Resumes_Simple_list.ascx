<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Resumes_Simple_list.ascx.cs" Inherits="BrivaNor.CompanyDH.UC.Resumes_Simple_list" %>
<%@ Register Src="~/CompanyDH/UC/ListToolbar.ascx" TagPrefix="uc" TagName="ListToolbar" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<h2><%= ListTitle %></h2>
共 <asp:Label ID="l_total" runat="server" /> 份简历
<uc:ListToolbar ID="ListToolbar1" runat="server" />
<asp:Panel ID="Panel_data" runat="server">
<asp:Repeater ID="rp_Resumes" runat="server">
    <ItemTemplate>
            <div><a href="/PersonHome/Resume.aspx?id=<%# Eval("ResumeID") %>"><%# Eval("RealName") %></a> <%# Eval("Sex") %> <%# Eval("Age") %> <%# Eval("EducationTypeName") %> <%# Eval("ExperienceName") %> <%# Eval("JobTreeName") %> <%# Eval("WorkCityName") %> <%# Eval("SalaryTypeName") %> <%# Eval("LatestUpdate", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
</asp:Repeater>
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">暂无简历</asp:Panel>
<cc1:Pager ID="Pager1" runat="server" />

