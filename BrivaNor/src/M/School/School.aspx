<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="School.aspx.cs" Inherits="BrivaNor.M.School.School" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_v_logo" runat="server" />
    <div>学校 <asp:Label ID="l_SchoolName" runat="server" /></div>
    <div>类型 <asp:Label ID="l_SchoolType" runat="server" /></div>
    <div>规模 <asp:Label ID="l_SchoolSize" runat="server" /></div>
    <div>创办 <asp:Label ID="l_StartDate" runat="server" /></div>
    <div>城市 <asp:Label ID="l_City" runat="server" /></div>
    <div>介绍 <asp:Label ID="l_desp" runat="server" /></div>
    <div>联系人 <asp:Label ID="l_contact_person" runat="server" /></div>
    <div>电话 <asp:Label ID="l_contact_tel" runat="server" /></div>
    <div>邮箱 <asp:Label ID="l_email" runat="server" /></div>
    <div>地址 <asp:Label ID="l_address" runat="server" /></div>
    <asp:Label ID="Label6" runat="server" />
    <asp:Repeater ID="rp_school" runat="server">
        <ItemTemplate>
            <div><a href="/m/school/school.aspx?id=<%# Eval("id") %>"><%# Eval("slname") %></a> <%# Eval("slfromName") %></div>
        </ItemTemplate>
    </asp:Repeater>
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
    <div><%= SchoolName %></div>
</asp:Content>
