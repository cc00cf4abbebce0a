<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Message.aspx.cs" Inherits="BrivaNor.M.School.Message" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_v_logo" runat="server" />
    <div> <asp:Label ID="l_NewsContent" runat="server" /></div>
    <div>日期 <asp:Label ID="l_date" runat="server" /></div>
    <asp:Repeater ID="school_message" runat="server">
        <ItemTemplate>
            <div><a href="/m/school/message.aspx?id=<%# Eval("id") %>"><%# Eval("sl_title") %></a> <%# Eval("sl_time", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rp_students" runat="server">
        <ItemTemplate>
            <div><a href="/m/school/student.aspx?id=<%# Eval("id") %>"><%# Eval("name") %></a> <%# Eval("sex") %> <%# Eval("zy") %> <%# Eval("slname") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <div><%= SchoolName %> <%= NewsTitle %></div>
    <div><%= upNews %> <%= NextNews %></div>
</asp:Content>
