<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="jianli_resumelist.aspx.cs" Inherits="BrivaNor.lietou_Person.jianli_resumelist" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="~/lietou_Person/ascx/jianli_child_dh.ascx" TagPrefix="uc" TagName="jianli_child_dh" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:jianli_child_dh ID="jianli_child_dh" runat="server" />
    <asp:Repeater ID="resumeList" runat="server">
        <ItemTemplate><p class="item"><a href="/PersonHome/Resume.aspx?id=<%# Eval("WillJobID") %>"><%# Eval("realname") %></a> <%# Eval("ename") %> <%# Eval("jobtitle") %> <%# Eval("status") %> <a href="jianli_resumelist.aspx?action=app&amp;id=<%# Eval("qid") %>">批准</a> <a href="jianli_resumelist.aspx?action=del&amp;id=<%# Eval("qid") %>">删除</a> <%# workhis() %></p></ItemTemplate>
    </asp:Repeater>
    <div>
    <%= paging %>
    </div>
</asp:Content>
