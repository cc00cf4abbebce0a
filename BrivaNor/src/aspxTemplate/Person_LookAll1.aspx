<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Person_LookAll1.aspx.cs" Inherits="BrivaNor.aspxTemplate.Person_LookAll1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title><%= s_username %>的简历</title>
    <link href="<%= s_style %>/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h1><%= s_username %>的简历</h1>
        <h2>基本资料</h2>
        <asp:Repeater ID="jbzl" runat="server">
            <ItemTemplate>
                <div>姓名：<%# Eval("realname") %> 性别：<%# Eval("Sex") %> 学历：<%# Eval("studylevel") %> 专业：<%# Eval("Professional") %> 户籍：<%# Eval("huji") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <h2>求职意向</h2>
        <asp:Repeater ID="qzyx" runat="server">
            <ItemTemplate>
                <div>职位：<%# Eval("JobPostText") %> 地区：<%# Eval("JobFromText") %> 薪资：<%# Eval("JobMoney") %> <%# Eval("JobAsk") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <h2>联系方式</h2>
        <asp:Label ID="boollxfs" runat="server" />
        <asp:Repeater ID="lxfsRP" runat="server">
            <ItemTemplate>
                <div>电话：<%# Eval("mobile") %> Email：<%# Eval("email") %> 地址：<%# Eval("address") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <a href="/PersonHome/Resume.aspx?id=<%= uid %>">查看完整简历</a>
    </form>
</body>
</html>
