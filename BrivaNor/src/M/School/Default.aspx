<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.School.Default" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div><a href="/m/school/schools.aspx">学校</a> <a href="/m/school/messages.aspx">校园招聘信息</a> <a href="/m/school/students.aspx">毕业生</a></div>
    <asp:Repeater ID="rp_logos" runat="server">
        <ItemTemplate>
            <img src="<%# Eval("slimg") %>" alt="<%# Eval("slname") %>" /> 
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rp_news" runat="server">
        <ItemTemplate>
            <div><a href="/m/school/message.aspx?id=<%# Eval("id") %>"><%# Eval("sl_title") %></a> <%# Eval("sl_time", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rp_students" runat="server">
        <ItemTemplate>
            <div><a href="/m/school/student.aspx?id=<%# Eval("id") %>"><%# Eval("name") %></a> <%# Eval("sex") %> <%# Eval("zy") %> <%# Eval("slname") %></div>
        </ItemTemplate>
    </asp:Repeater>
</asp:Content>
