<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="BrivaNor.lietou_Person.index" MasterPageFile="~/lietou_Person/Site1.Master" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>金币：<span id="gold"><%= gold.RemainAmount %></span> <a href="index.aspx?action=qiandao">签到</a> <%= model.UserName %> <%= model.Company %></p>
    <table id="ypJob">
    <asp:Repeater ID="ypJob" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("id") %></td><td><%# Eval("jobtitle") %></td><td><%# Eval("overtime") %></td><td><%# ypCount() %>/<%# ypAllCount() %></td><td><a href="addJob.aspx?action=edit&amp;id=<%# Eval("id") %>">修改</a></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <div><%= paging %></div>
    <table id="wtList">
    <asp:Repeater ID="wtList" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("realname") %></td><td><%# Eval("ename") %></td><td><%# Eval("pProfessional") %></td><td><%# worktime() %></td><td><a href="/PersonHome/Resume.aspx?id=<%# Eval("WillJobID") %>">查看简历</a></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <div><%= pagingwt %></div>
</asp:Content>
