<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddWillJobSuccessfully.aspx.cs" Inherits="BrivaNor.Person.Register.AddWillJobSuccessfully" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:Nav ID="Nav2" runat="server" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
    <div>简历完善度：<%= percent %>%</div>
    <asp:Panel ID="Panel_data" runat="server">
    <asp:Repeater ID="rp_Resumes" runat="server">
        <ItemTemplate>
            <div class="post"><a href="/companyhome/post.aspx?pn=<%# Eval("CompanyPname") %>&amp;id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a> <%# Eval("CompanyName") %> <%# Eval("FromCityName") %> <%# Eval("Salary") %></div>
        </ItemTemplate>
    </asp:Repeater>
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">暂无推荐职位</asp:Panel>
    <a href="/Person/Default.aspx">进入求职者中心</a>
</body>
</html>
