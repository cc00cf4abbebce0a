<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="searchWillJob_res.aspx.cs" Inherits="BrivaNor.lietou_Person.searchWillJob_res" MasterPageFile="~/lietou_Person/Site1.Master" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Repeater ID="willjobList" runat="server">
        <ItemTemplate><p class="item"><a href="/PersonHome/Resume.aspx?id=<%# Eval("id") %>"><%# Eval("realname") %></a> <%# Eval("Professional") %> <%# Eval("SalaryName") %> <%# birthday() %> <%# WorkExperience() %> <a href="index.aspx?action=gz&amp;uid=<%# Eval("id") %>">关注此人</a></p></ItemTemplate>
    </asp:Repeater>
    <div>
    <%= keys %>
    <%= company %>
    <%= jobtxt %>
    <%= citytxt %>
    <%= paging %>
    <%= quanwenKey %>
    </div>
</asp:Content>
