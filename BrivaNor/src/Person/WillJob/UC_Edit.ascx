<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_Edit.ascx.cs" Inherits="BrivaNor.Person.WillJob.UC_Edit" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>

<asp:Label ID="l_ID" runat="server" />
<uc:DropDownList ID="DDL_Jobtype" runat="server" />
<uc:DropDownList ID="DDL_SalaryTypeID" runat="server" />
<uc:PopDivSelecter ID="DDL_TradeID" runat="server" />
<uc:PopDivSelecter ID="DDL_JobID" runat="server" />
<uc:DropDownList ID="DDL_CompanyTypeID" runat="server" />
<uc:PopDivSelecter ID="DDL_WorkCityID" runat="server" />
<asp:RadioButtonList ID="rb_NeedRoom" runat="server" RepeatLayout="Flow"><asp:ListItem Value="1">需要住房</asp:ListItem><asp:ListItem Value="0" Selected="True">不需要住房</asp:ListItem></asp:RadioButtonList>
<uc:DropDownList ID="DDL_CanGoWorkStatus" runat="server" />
<asp:Label ID="l_IsStop" runat="server" />
<asp:Button ID="btn_cancel_stop" runat="server" Text="恢复简历" OnClick="btn_cancel_stop_Click" />
<asp:Button ID="btn_stop" runat="server" Text="暂停简历" OnClick="btn_stop_Click" />
<asp:Label ID="l_Status" runat="server" />
<asp:Button ID="btn_apply_recommand" runat="server" Text="申请推荐" OnClick="btn_apply_recommand_Click" />
<asp:Button ID="btn_cancel_apply_recommand" runat="server" Text="取消申请推荐" OnClick="btn_cancel_apply_recommand_Click" />
<asp:Button ID="btn_cancel_recommand" runat="server" Text="取消推荐" OnClick="btn_cancel_recommand_Click" />
<asp:Label ID="l_DefaultResume" runat="server" />
<asp:Button ID="btn_set_default_resume" runat="server" Text="设为默认简历" OnClick="btn_set_default_resume_Click" />
<asp:Label ID="l_AddTime" runat="server" />
<asp:Label ID="l_LatestUpdate" runat="server" />
<asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
