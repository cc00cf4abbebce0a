<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="jianliList.aspx.cs" Inherits="BrivaNor.lietou_Person.jianliList" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="~/lietou_Person/ascx/jianli_child_dh.ascx" TagPrefix="uc" TagName="jianli_child_dh" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:jianli_child_dh ID="jianli_child_dh" runat="server" />
    <asp:Repeater ID="groupList" runat="server">
        <ItemTemplate><a class="group" href="jianliList.aspx?group=<%# Eval("id") %>"><%# Eval("name") %></a> </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="jobList" runat="server">
        <ItemTemplate><p class="item"><a href="/PersonHome/Resume.aspx?id=<%# Eval("WillJobID") %>"><%# Eval("realname") %></a> <%# Eval("ename") %> <%# Eval("phone") %> <%# birthday() %> <%# workhis() %> <%# Education() %> <a href="GroupWindow.aspx?WillJobID=<%# Eval("WillJobID") %>">转发给同事</a> <span class="qid"><%# Eval("qid") %></span></p></ItemTemplate>
    </asp:Repeater>
    <select name="GroupID">
    <asp:Repeater ID="grouplayerList" runat="server">
        <ItemTemplate><option value="<%# Eval("id") %>"><%# Eval("name") %></option></ItemTemplate>
    </asp:Repeater>
    </select>
    <asp:Repeater ID="colleagues" runat="server">
        <ItemTemplate><span class="colleague"><%# Eval("UserName") %></span> </ItemTemplate>
    </asp:Repeater>
    <div>
    <%= paging %>
    <%= _url %>
    </div>
    <form method="post" action="jianliList.aspx?action=create"><input type="text" name="groupName" /> <input type="submit" value="创建分组" /></form>
    <form method="get" action="jianliList.aspx"><input type="text" name="search" /> <input type="submit" value="搜索" /></form>
</asp:Content>
