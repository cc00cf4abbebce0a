<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="BrivaNor.M.Company.Default" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_CompanyLogo" runat="server" />
    <h1><asp:Label ID="l_CompanyName" runat="server" /></h1>
    <asp:Panel ID="p_need_approve" runat="server">您的企业还没有通过审核</asp:Panel>
    <asp:Panel ID="p_overtime" runat="server">您的服务已经到期</asp:Panel>
    <div>企业被查看 <asp:Label ID="l_LookCount" runat="server" /> 次</div>
    <div><a href="/m/company/recruitment/invitation.aspx">面试邀请 <asp:Label ID="l_InvitationNum" runat="server" /></a>
        <a href="/m/company/recruitment/applyjob.aspx">收到的简历 <asp:Label ID="l_ApplyJobNum" runat="server" /></a>
        <a href="/m/company/recruitment/favoriteresumes.aspx">收藏的简历 <asp:Label ID="l_FavoriteResumes" runat="server" /></a>
        <a href="/m/company/post/default.aspx">职位 <asp:Label ID="l_PostNum" runat="server" /></a></div>
    <div>资料完整度 <%= ProfileFinishPercent %>% <%= ProfileFinishPercentMessage %></div>
    <div><a href="/m/company/profile/default.aspx">企业资料</a> <a href="/m/company/profile/contact.aspx">联系方式</a>
        <a href="/m/company/profile/logo.aspx">企业logo</a> <a href="/m/company/profile/businesslicense.aspx">营业执照</a>
        <a href="/m/company/post/publish.aspx">发布职位</a> <a href="/m/company/recruitment/downloadedresumes.aspx">下载的简历</a>
        <a href="/m/company/guestbook/default.aspx">留言</a> <a href="/m/company/settings/department.aspx">部门</a>
        <a href="/m/company/account/password.aspx">修改密码</a> <a href="/m/company/signout.aspx">退出</a></div>
    <div><asp:ImageButton ID="btn_apply_famous" runat="server" AlternateText="申请知企招聘" OnClick="btn_apply_famous_Click" />
        <asp:ImageButton ID="btn_apply_image" runat="server" AlternateText="申请图招企业" OnClick="btn_apply_image_Click" /></div>
</asp:Content>
