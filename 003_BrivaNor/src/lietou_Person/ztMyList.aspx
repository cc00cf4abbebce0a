<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ztMyList.aspx.cs" Inherits="BrivaNor.lietou_Person.ztMyList" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="~/lietou_Person/ascx/zt_LeftDH.ascx" TagPrefix="uc" TagName="zt_LeftDH" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:zt_LeftDH ID="zt_LeftDH" runat="server" />
    <asp:Repeater ID="ztList" runat="server">
        <ItemTemplate><p class="item"><a href="/CompanyHome/Post.aspx?id=<%# Eval("iid") %>"><%# Eval("zpzw") %></a> <%# Eval("CompanyName") %> <%# Eval("money") %> <%# statusCount(0) %> <a href="ztMyList.aspx?action=look&amp;ztID=<%# Eval("iid") %>">查看</a></p></ItemTemplate>
    </asp:Repeater>
    <div>
    <%= paging %>
    </div>
</asp:Content>
