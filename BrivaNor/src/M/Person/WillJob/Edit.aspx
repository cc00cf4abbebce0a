<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit.aspx.cs" Inherits="BrivaNor.M.Person.WillJob.Edit" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:DropDownList ID="DDL_Jobtype" runat="server" Title="工作性质" />
    <uc:DropDownList ID="DDL_SalaryTypeID" runat="server" Title="期望薪资" />
    <uc:DropDownList ID="DDL_TradeID" runat="server" Title="期望行业" />
    <uc:DropDownList ID="DDL_JobID" runat="server" Title="期望职位" />
    <uc:DropDownList ID="DDL_CompanyTypeID" runat="server" Title="企业性质" />
    <uc:DropDownList ID="DDL_WorkCityID" runat="server" Title="工作地点" />
    <uc:DropDownList ID="DDL_NeedRoom" runat="server" Title="是否需要住房" />
    <uc:DropDownList ID="DDL_CanGoWorkStatus" runat="server" Title="到岗时间" />
    <div>状态 <asp:Label ID="l_IsStop" runat="server" /></div>
    <div>审核 <asp:Label ID="l_Status" runat="server" /></div>
    <div>默认 <asp:Label ID="l_DefaultResume" runat="server" /></div>
    <div>添加 <asp:Label ID="l_AddTime" runat="server" /></div>
    <div>更新 <asp:Label ID="l_LatestUpdate" runat="server" /></div>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <asp:Button ID="btn_add" runat="server" Text="保存" OnClick="btn_save_Click" />
    <asp:Button ID="btn_cancel_stop" runat="server" Text="恢复简历" OnClick="btn_cancel_stop_Click" />
    <asp:Button ID="btn_stop" runat="server" Text="暂停简历" OnClick="btn_stop_Click" />
    <asp:Button ID="btn_apply_recommand" runat="server" Text="申请推荐" OnClick="btn_apply_recommand_Click" />
    <asp:Button ID="btn_cancel_apply_recommand" runat="server" Text="取消申请推荐" OnClick="btn_cancel_apply_recommand_Click" />
    <asp:Button ID="btn_cancel_recommand" runat="server" Text="取消推荐" OnClick="btn_cancel_recommand_Click" />
    <asp:Button ID="btn_set_default_resume" runat="server" Text="设为默认简历" OnClick="btn_set_default_resume_Click" />
</asp:Content>
