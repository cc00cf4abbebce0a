<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="jianli_wodeguanzhulist.aspx.cs" Inherits="BrivaNor.lietou_Person.jianli_wodeguanzhulist" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="~/lietou_Person/ascx/jianli_child_dh.ascx" TagPrefix="uc" TagName="jianli_child_dh" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:jianli_child_dh ID="jianli_child_dh" runat="server" />
    <asp:Repeater ID="groupRPList" runat="server">
        <ItemTemplate><a class="group" href="jianli_wodeguanzhulist.aspx?groupID=<%# Eval("id") %>"><%# Eval("name") %></a> </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="gzList" runat="server">
        <ItemTemplate><p class="item"><a href="/PersonHome/Resume.aspx?id=<%# Eval("wid") %>"><%# Eval("realname") %></a> <%# Eval("beizhu") %> <%# Eval("gzaddtime") %> <span class="gzid"><%# Eval("gzid") %></span> <%# workhis() %></p></ItemTemplate>
    </asp:Repeater>
    <select name="groupID">
    <asp:Repeater ID="groupRPList2" runat="server">
        <ItemTemplate><option value="<%# Eval("id") %>"><%# Eval("name") %></option></ItemTemplate>
    </asp:Repeater>
    </select>
    <div>
    <%= paging %>
    </div>
    <form method="post" action="jianli_wodeguanzhulist.aspx?action=create"><input type="text" name="name" /> <input type="submit" value="创建分组" /></form>
    <form method="post" action="jianli_wodeguanzhulist.aspx"><input type="text" name="beizhuid" /> <input type="text" name="rc_context" /> <input type="submit" name="beizhusubmit" value="确定" /></form>
</asp:Content>
