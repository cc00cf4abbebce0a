<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Job_List.ascx.cs" Inherits="BrivaNor.M.PersonDH.UC.Job_List" %>
<%@ Register Src="~/M/UC/Ctrls/JsPopSelecter.ascx" TagPrefix="uc" TagName="JsPopSelecter" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

共 <asp:Label ID="l_total" runat="server" /> 个职位
<uc:JsPopSelecter ID="ddl_City" runat="server" />
<uc:JsPopSelecter ID="ddl_Salary" runat="server" />
<uc:JsPopSelecter ID="ddl_JobTree" runat="server" />
<uc:JsPopSelecter ID="ddl_Trade" runat="server" />
<uc:JsPopSelecter ID="ddl_Experience" runat="server" />
<uc:JsPopSelecter ID="ddl_Education" runat="server" />
<uc:JsPopSelecter ID="ddl_NatureofCompany" runat="server" />
<uc:JsPopSelecter ID="ddl_CompanySize" runat="server" />
<uc:JsPopSelecter ID="ddl_JobType" runat="server" />
<uc:JsPopSelecter ID="ddl_PublishDate" runat="server" />
<h2><%= ListTitle %></h2>
<asp:Panel ID="Panel_data" runat="server">
<asp:Repeater ID="rp_jobs" runat="server">
    <ItemTemplate>
        <div class="job"><a href="/m/post/details.aspx?pn=<%# Eval("CompanyPname") %>&id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a>
            <a href="/m/post/company.aspx?pn=<%# Eval("CompanyPname") %>"><%# Eval("CompanyName") %></a>
            <%# Eval("FromCityName") %> <%# Eval("Salary") %> <%# Eval("UpdateTime", "{0:yyyy-MM-dd}") %></div>
    </ItemTemplate>
</asp:Repeater>
<cc1:MobilePager ID="Pager" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">没有找到符合条件的职位</asp:Panel>
