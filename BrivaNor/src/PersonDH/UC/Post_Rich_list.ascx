<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Post_Rich_list.ascx.cs" Inherits="BrivaNor.PersonDH.UC.Post_Rich_list" %>
<%@ Register Src="~/PersonDH/UC/ListToolbar.ascx" TagPrefix="uc" TagName="ListToolbar" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<h2><%= ListTitle %></h2>
共 <asp:Label ID="l_total" runat="server" /> 个职位
<uc:ListToolbar ID="ListToolbar1" runat="server" />
<asp:Panel ID="Panel_data" runat="server">
<asp:Repeater ID="rp_Resumes" runat="server">
    <ItemTemplate>
            <div class="post"><a class="post" href="/companyhome/post.aspx?pn=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("CompanyPname"))) %>&id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a> <a href="/companyhome/company.aspx?pn=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("CompanyPname"))) %>"><%# Eval("CompanyName") %></a> <%# Eval("FromCityName") %> <%# Eval("Salary") %> <%# Eval("EducationTypeName") %> <%# Eval("ExperienceName") %> <%# Eval("UpdateTime", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
</asp:Repeater>
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">暂无职位</asp:Panel>
<cc1:Pager ID="Pager1" runat="server" />

