<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Company.Default" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <h3>企业管理中心</h3>
    <asp:Image ID="img_CompanyLogo" runat="server" AlternateText="企业Logo" />
    <p>企业名称：<asp:Label ID="l_CompanyName" runat="server" /></p>
    <asp:Panel ID="p_need_approve" runat="server">您的企业资料正在等待审核。</asp:Panel>
    <asp:Panel ID="p_overtime" runat="server" Visible="false">您的服务即将到期，请及时续费。</asp:Panel>
    <p>资料完整度：<%= ProfileFinishPercent %>%</p>
    <p><%= ProfileFinishPercentMessage %></p>
    <p>企业主页浏览：<asp:Label ID="l_LookCount" runat="server" />次，
        职位：<asp:Label ID="l_PostNum" runat="server" />个，
        <a href="/company/recruitment/applyjob.aspx">收到的应聘：<asp:Label ID="l_ApplyJobNum" runat="server" /></a>，
        <a href="/company/recruitment/invitation.aspx">面试邀请：<asp:Label ID="l_InvitationNum" runat="server" /></a>，
        <a href="/company/recruitment/favoriteresumes.aspx">收藏的简历：<asp:Label ID="l_FavoriteResumes" runat="server" /></a></p>
    <p>账户状态：<asp:Label ID="l_account_status_BaoType" runat="server" /></p>
    <p>点卡余额：<asp:Label ID="l_RemainAmount" runat="server" />点 <a href="/company/money/">充值</a></p>
    <p>知企招聘：<asp:Label ID="l_account_status_Famous" runat="server" />
        <asp:ImageButton ID="btn_apply_famous" runat="server" AlternateText="申请知企招聘" OnClick="btn_apply_famous_Click" />
        <asp:ImageButton ID="btn_apply_image" runat="server" AlternateText="申请图招企业" OnClick="btn_apply_image_Click" /></p>
    <div id="agentDiv" runat="server"><a href="?action=agent">申请成为代理商</a></div>

    <h4>最新应聘</h4>
    <asp:Panel ID="Panel_data_applyjob" runat="server">
        <asp:GridView ID="ItemList_applyjob" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="求职者"><ItemTemplate><a href="/personhome/resume.aspx?id=<%# Eval("WillJobID") %>" target="_blank"><%# Eval("PersonName") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="PostName" HeaderText="职位" />
                <asp:BoundField DataField="AddTime" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:Panel ID="Panel_nodata_applyjob" runat="server">还没有收到应聘。</asp:Panel>

    <h4>最新面试邀请</h4>
    <asp:Panel ID="Panel_data_Invitation" runat="server">
        <asp:GridView ID="ItemList_Invitation" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="求职者"><ItemTemplate><a href="/personhome/resume.aspx?id=<%# Eval("WillJobID") %>" target="_blank"><%# Eval("PersonName") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="CompanyMsg" HeaderText="邀请内容" />
                <asp:BoundField DataField="AddTime" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:Panel ID="Panel_nodata_Invitation" runat="server">还没有发出面试邀请。</asp:Panel>

    <h4>最近下载的简历</h4>
    <asp:Panel ID="Panel_data_downloaded" runat="server">
        <asp:GridView ID="ItemList_downloaded" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="姓名"><ItemTemplate><a href="/personhome/resume.aspx?id=<%# Eval("ResumeID") %>" target="_blank"><%# Eval("RealName") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Sex" HeaderText="性别" />
                <asp:BoundField DataField="School" HeaderText="学校" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:Panel ID="Panel_nodata_downloaded" runat="server">还没有下载简历。</asp:Panel>

    <h4>最新留言</h4>
    <asp:Panel ID="Panel_dataPanel_nodata_notebook" runat="server">
        <asp:Repeater ID="rp_Panel_nodata_notebook" runat="server">
            <ItemTemplate><div><%# Eval("PersonTrueName") %>：<%# Eval("NeiRong") %> <a href="/company/guestbook/reply.aspx?id=<%# Eval("ID") %>">回复</a></div></ItemTemplate>
        </asp:Repeater>
    </asp:Panel>
    <asp:Panel ID="Panel_nodata_notebook" runat="server">还没有留言。</asp:Panel>

    <h4>服务介绍</h4>
    <asp:GridView ID="GridView_Team2" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView_Team2_RowCommand">
        <Columns>
            <asp:BoundField DataField="team_name" HeaderText="服务" />
            <asp:BoundField DataField="up_money" HeaderText="价格（点）" />
            <asp:BoundField DataField="up_time" HeaderText="期限（天）" />
            <asp:BoundField DataField="zpcount" HeaderText="职位数" />
            <asp:BoundField DataField="lxfs_time" HeaderText="下载简历" />
            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lb_upgrade" runat="server" CommandName="_Upgrade" CommandArgument='<%# Eval("id") %>' Text="升级" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>

    <asp:Panel ID="Hunter_ztList" runat="server" Visible="false">
        <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="realname" HeaderText="姓名" />
                <asp:BoundField DataField="zpzw" HeaderText="推荐职位" />
                <asp:BoundField DataField="username" HeaderText="猎头" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:Panel ID="Hunter_ztPanel" runat="server" Visible="false">还没有猎头推荐。</asp:Panel>
</asp:Content>
