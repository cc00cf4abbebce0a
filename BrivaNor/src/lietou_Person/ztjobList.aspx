<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ztjobList.aspx.cs" Inherits="BrivaNor.lietou_Person.ztjobList" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="~/lietou_Person/ascx/zt_LeftDH.ascx" TagPrefix="uc" TagName="zt_LeftDH" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:zt_LeftDH ID="zt_LeftDH" runat="server" />
    <asp:Repeater ID="jobList" runat="server">
        <ItemTemplate><p class="item"><a href="/CompanyHome/Post.aspx?id=<%# Eval("id") %>"><%# Eval("zpzw") %></a> <%# Eval("qyname") %> <%# Eval("money") %> <%# Eval("uptime") %> <%# statusCount(0) %> <a href="layer_tjtoCompany.aspx?postID=<%# Eval("id") %>&amp;qyname=<%# Eval("pname") %>">推荐简历</a></p></ItemTemplate>
    </asp:Repeater>
    <div>
    <%= paging %>
    <%= selectOption %>
    </div>
</asp:Content>
