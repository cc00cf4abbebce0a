<%@ Page Language="C#" MasterPageFile="Default.Master" AutoEventWireup="true" CodeBehind="joblist.aspx.cs" Inherits="BrivaNor.lietou_Company.joblist" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <form method="get" action="joblist.aspx">职位编号：<input type="text" name="hjob_id" /> 职位名称：<input type="text" name="hjob_title" /> 猎头顾问：<input type="text" name="userh_name" /> 状态：<input type="text" name="status" /> <input type="submit" value="搜索" /></form>
    <p>共<%= RecordCount %>条</p>
    <table>
    <asp:Repeater ID="hunterList" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("id") %></td><td><%# Eval("jobtitle") %></td><td><%# Eval("username") %></td><td><%# Eval("ispast") %></td><td><%# Eval("hot") %></td><td><a href="joblist.aspx?button=top&amp;id=<%# Eval("id") %>">置顶</a> <a href="joblist.aspx?button=finish&amp;id=<%# Eval("id") %>">结束</a> <form method="post" action="joblist.aspx?action=ispast"><input type="hidden" name="id" value="<%# Eval("id") %>" /><input type="submit" value="审核通过" /></form></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <div><%= paging %></div>
</asp:Content>
