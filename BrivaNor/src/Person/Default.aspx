<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.cs" Inherits="BrivaNor.Person.Default" MasterPageFile="~/Person/Default.Master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="menu">
        <a href="/Person/Profile/Default.aspx">个人资料</a> <a href="/Person/Profile/EducationHistory.aspx">教育经历</a>
        <a href="/Person/Profile/WorkHistory.aspx">工作经历</a> <a href="/Person/Profile/Photo.aspx">照片</a> <a href="/Person/Profile/VCR.aspx">视频简历</a>
        <a href="/Person/WillJob/Default.aspx">我的简历</a> <a href="/Person/Profile/GoPreview.aspx">预览简历</a>
        <a href="/Person/Job/Apply.aspx">已申请的职位</a> <a href="/Person/Job/Favorite.aspx">收藏的职位</a> <a href="/Person/Job/Invitation.aspx">面试邀请</a>
        <a href="/Person/Job/HunterSendJob.aspx">猎头推荐</a> <a href="/Person/Soldaria/Default.aspx">谁看过我</a> <a href="/Person/GuestBook/Default.aspx">留言</a>
        <a href="/Person/Pay.aspx">推广积分</a> <a href="/PersonDH/Test_Index.aspx">职业测评</a> <a href="/Person/Tools/SalaryReport.aspx">薪酬报告</a> <a href="/Person/updateQQ.aspx">绑定QQ</a>
        <a href="/Person/Account/password.aspx">修改密码</a> <a href="/Person/Login_Out.aspx">退出</a>
    </div>
    <asp:Label ID="l_username" runat="server" />
    <asp:Label ID="Label2" runat="server" />
    <asp:Image ID="img_face" runat="server" />
    <asp:Label ID="l_now_account_status" runat="server" />
    <asp:Label ID="l_now_account_status_operate" runat="server" />
    <asp:Literal ID="lookCount" runat="server" />
    <asp:Literal ID="YPcount" runat="server" />
    <asp:Literal ID="favorite" runat="server" />
    <div>
    <%= wzdStr %>
    <%= promoteUrl %>
    </div>
</asp:Content>
