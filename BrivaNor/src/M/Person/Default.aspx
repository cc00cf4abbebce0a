<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Person.Default" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_face" runat="server" />
    <asp:Label ID="l_username" runat="server" />
    <asp:Label ID="l_now_account_status" runat="server" />
    <asp:Label ID="l_now_account_status_operate" runat="server" />
    <asp:Literal ID="lookCount" runat="server" />
    <asp:Literal ID="YPcount" runat="server" />
    <asp:Literal ID="favorite" runat="server" />
    <div>简历完整度 <%= wzdCount %>%</div>
    <div><a href="/m/person/profile/default.aspx">基本资料</a> <a href="/m/person/profile/educationhistory.aspx">教育经历</a>
        <a href="/m/person/profile/workhistory.aspx">工作经验</a> <a href="/m/person/profile/photo.aspx">头像</a>
        <a href="/m/person/willjob/default.aspx">我的简历</a> <a href="/m/person/job/apply.aspx">申请的职位</a>
        <a href="/m/person/job/favorite.aspx">收藏的职位</a> <a href="/m/person/job/invitation.aspx">面试邀请</a>
        <a href="/m/person/guestbook/default.aspx">留言</a> <a href="/m/person/soldaria/default.aspx">通知</a>
        <a href="/m/person/account/password.aspx">修改密码</a> <a href="/m/person/signout.aspx">退出</a></div>
    <div>
    <%= wzdStr %>
    </div>
</asp:Content>
