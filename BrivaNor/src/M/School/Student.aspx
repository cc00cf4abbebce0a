<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Student.aspx.cs" Inherits="BrivaNor.M.School.Student" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_v_logo" runat="server" />
    <div>姓名 <asp:Label ID="l_name" runat="server" /></div>
    <div>性别 <asp:Label ID="l_sex" runat="server" /></div>
    <div>生日 <asp:Label ID="birthday" runat="server" /></div>
    <div>毕业 <asp:Label ID="bytime" runat="server" /></div>
    <asp:Label ID="Label1" runat="server" />
    <div>户籍 <asp:Label ID="l_huji" runat="server" /></div>
    <div>专业 <asp:Label ID="l_zy" runat="server" /></div>
    <div>学历 <asp:Label ID="xlText" runat="server" /></div>
    <div>期望薪资 <asp:Label ID="l_money" runat="server" /></div>
    <div>求职意向 <asp:Label ID="l_Post" runat="server" /></div>
    <div>专业成绩 <asp:Label ID="zycjText" runat="server" /></div>
    <div>实习情况 <asp:Label ID="sxqkText" runat="server" /></div>
    <div>证书 <asp:Label ID="zsText" runat="server" /></div>
    <div>学院评语 <asp:Label ID="xypyText" runat="server" /></div>
    <div>电话 <asp:Label ID="l_lxdh" runat="server" /></div>
    <div>邮箱 <asp:Label ID="l_email" runat="server" /></div>
    <div>城市 <asp:Label ID="l_City" runat="server" /></div>
    <div>地址 <asp:Label ID="l_address" runat="server" /></div>
    <div>介绍 <asp:Label ID="l_desp" runat="server" /></div>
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
    <div><%= SchoolName %></div>
</asp:Content>
