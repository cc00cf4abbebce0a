<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="jianli_showviewresumelist.aspx.cs" Inherits="BrivaNor.lietou_Person.jianli_showviewresumelist" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="~/lietou_Person/ascx/jianli_child_dh.ascx" TagPrefix="uc" TagName="jianli_child_dh" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:jianli_child_dh ID="jianli_child_dh" runat="server" />
    <asp:Repeater ID="resumeList" runat="server">
        <ItemTemplate><p class="item"><a href="/PersonHome/Resume.aspx?id=<%# Eval("willjobid") %>"><%# Eval("realname") %></a> <%# Eval("ename") %> <%# workhis() %></p></ItemTemplate>
    </asp:Repeater>
    <div>
    <%= paging %>
    </div>
</asp:Content>
