<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit.aspx.cs" Inherits="BrivaNor.M.Person.WillJob.Edit" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:DropDownList ID="DDL_Jobtype" runat="server" />
    <uc:DropDownList ID="DDL_SalaryTypeID" runat="server" />
    <uc:DropDownList ID="DDL_TradeID" runat="server" />
    <uc:DropDownList ID="DDL_JobID" runat="server" />
    <uc:DropDownList ID="DDL_CompanyTypeID" runat="server" />
    <uc:DropDownList ID="DDL_WorkCityID" runat="server" />
    <uc:DropDownList ID="DDL_NeedRoom" runat="server" />
    <uc:DropDownList ID="DDL_CanGoWorkStatus" runat="server" />
    <asp:Label ID="l_IsStop" runat="server" />
    <asp:Label ID="l_Status" runat="server" />
    <asp:Label ID="l_DefaultResume" runat="server" />
    <asp:Label ID="l_AddTime" runat="server" />
    <asp:Label ID="l_LatestUpdate" runat="server" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <asp:Button ID="btn_add" runat="server" Text="btn_add" />
    <asp:Button ID="btn_cancel_stop" runat="server" Text="btn_cancel_stop" OnClick="btn_cancel_stop_Click" />
    <asp:Button ID="btn_stop" runat="server" Text="btn_stop" OnClick="btn_stop_Click" />
    <asp:Button ID="btn_apply_recommand" runat="server" Text="btn_apply_recommand" OnClick="btn_apply_recommand_Click" />
    <asp:Button ID="btn_cancel_apply_recommand" runat="server" Text="btn_cancel_apply_recommand" OnClick="btn_cancel_apply_recommand_Click" />
    <asp:Button ID="btn_cancel_recommand" runat="server" Text="btn_cancel_recommand" OnClick="btn_cancel_recommand_Click" />
    <asp:Button ID="btn_set_default_resume" runat="server" Text="btn_set_default_resume" OnClick="btn_set_default_resume_Click" />
</asp:Content>
