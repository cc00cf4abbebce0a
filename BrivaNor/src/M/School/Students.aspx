<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Students.aspx.cs" Inherits="BrivaNor.M.School.Students" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Repeater ID="rp_students" runat="server">
        <ItemTemplate>
            <div><a href="/m/school/student.aspx?id=<%# Eval("id") %>"><%# Eval("name") %></a> <%# Eval("sex") %> <%# Eval("zy") %> <%# Eval("slname") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:MobilePager ID="Pager1" runat="server" />
</asp:Content>
