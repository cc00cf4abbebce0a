<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Resume.aspx.cs" Inherits="BrivaNor.PersonHome.Resume" %>
<%@ Register Src="~/UC/Common/FooterMini.ascx" TagPrefix="uc" TagName="FooterMini" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <h1><%= person_realname %></h1>
        <asp:Panel ID="p_contact_cannotread" runat="server">
        联系方式：
        <asp:Label ID="l_look_contact_message" runat="server" />
        <asp:ImageButton ID="btn_look_contact" runat="server" Visible="false" AlternateText="查看联系方式" OnClick="btn_look_contact_Click" />
        <asp:ImageButton ID="btn_look_contact_by_download" runat="server" Visible="false" AlternateText="下载简历" OnClick="btn_look_contact_by_download_Click" />
        </asp:Panel>
        <asp:Panel ID="p_contact" runat="server" Visible="false">
        <asp:Repeater ID="lxfsRP" runat="server">
            <ItemTemplate>
            <div>手机 <%# Eval("mobile") %> 电话 <%# Eval("tel") %> 邮箱 <%# Eval("email") %></div>
        </ItemTemplate>
        </asp:Repeater>
        </asp:Panel>
        <asp:Repeater ID="RB1" runat="server">
            <ItemTemplate>
            <div>姓名 <%# Eval("realname") %> 性别 <%# Eval("Sex") %> 学历 <%# Eval("EducationTypeName") %> 专业 <%# Eval("Professional") %> 出生 <%# Eval("Birthday", "{0:yyyy-MM}") %></div>
            <%# Eval("videoApp") as bool? == true ? "<div class=\"video\"><video src=\"" + Eval("videourl") + "\" controls=\"controls\"></video></div>" : "" %>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="qzyx" runat="server">
            <ItemTemplate>
            <div>求职意向 <%# Eval("JobTreeName") %> 工作地点 <%# Eval("WorkCityName") %> 更新 <%# Eval("LatestUpdate", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="grouplayerList" runat="server">
            <ItemTemplate>
            <a href="?action=AddGroup&groupID=<%# Eval("id") %>&WillJobID=<%= pageID %>"><%# Eval("name") %></a>
        </ItemTemplate>
        </asp:Repeater>
        <% if (Request.Cookies["hunter_person"] != null) { %><a href="/lietou_Person/Layer_tuijian.aspx?pageID=<%= pageID %>">推荐职位</a><% } %>
        <asp:Panel ID="p_company" runat="server" Visible="false">
        <asp:DropDownList ID="ddl_post" runat="server" DataTextField="zpzw" DataValueField="id" />
        <asp:Button ID="btn_invite" runat="server" Text="邀请面试" OnClick="btn_invite_Click" />
        <asp:Button ID="btn_favorite" runat="server" Text="收藏简历" OnClick="btn_favorite_Click" />
        </asp:Panel>
        <uc:FooterMini ID="FooterMini1" runat="server" />
    </form>
</body>
</html>
