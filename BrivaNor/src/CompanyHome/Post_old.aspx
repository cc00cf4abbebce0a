<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Post_old.aspx.cs" Inherits="BrivaNor.CompanyHome.Post_old" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Image ID="Image_VIP" runat="server" />
        <asp:Image ID="Image_Pass" runat="server" />
        <asp:Label ID="Label_Industry" runat="server" />
        <asp:Label ID="Label_Workernum" runat="server" />
        <asp:Label ID="Label_Type" runat="server" />
        <asp:Label ID="Label_CreateDate" runat="server" />
        <asp:Label ID="Label1_post_num" runat="server" />
        <asp:Repeater ID="Repeater_jobs" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/post.aspx?pn=<%# Eval("qyname") %>&id=<%# Eval("id") %>"><%# Eval("zpzw") %></a> <%# Eval("zprs") %> <%# Eval("uptime", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="Repeater_Post_Details" runat="server">
            <ItemTemplate>
            <h1><%# Eval("zpzw") %></h1><div>人数 <%# Eval("zprs") %> 薪资 <%# Eval("Salary") %> 地点 <%# Eval("FromCityName") %> 学历 <%# Eval("EduName") %> 经验 <%# Eval("ExperienceName") %> 类别 <%# Eval("JobTreeName") %> 语言 <%# Eval("LanguageName") %> 更新 <%# Eval("uptime", "{0:yyyy-MM-dd}") %> 截止 <%# Eval("overtime", "{0:yyyy-MM-dd}") %></div><div><%# Eval("zpother") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:TextBox ID="t_GuestBook_Message" runat="server" />
        <asp:ImageButton ID="btn_write_notebook" runat="server" AlternateText="咨询" OnClick="btn_write_notebook_Click" />
        <asp:Repeater ID="RandomPost" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/post.aspx?pn=<%# Eval("qyname") %>&id=<%# Eval("id") %>"><%# Eval("zpzw") %></a> <a href="/companyhome/company.aspx?pn=<%# Eval("qyname") %>"><%# Eval("companyname") %></a> <%# Eval("zpmoney") %> <%# Eval("zpfrom") %></div>
        </ItemTemplate>
        </asp:Repeater>
    </form>
    <div>
    <%= company_name %>
    <%= post_name %>
    <%= pname %>
    <%= company_logo %>
    <%= Contact %>
    <%= Bztx %>
    </div>
</body>
</html>
