<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Schools.aspx.cs" Inherits="BrivaNor.M.School.Schools" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Repeater ID="rp_school" runat="server">
        <ItemTemplate>
            <div><a href="/m/school/school.aspx?id=<%# Eval("school_id") %>"><%# Eval("slname") %></a> <%# Eval("slfromName") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:MobilePager ID="Pager1" runat="server" />
</asp:Content>
