<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_PostEdit.ascx.cs" Inherits="BrivaNor.Company.Hunter.UC_PostEdit" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<asp:Label ID="l_ID" runat="server" />
<asp:Label ID="l_IsPast" runat="server" />
<uc:PopDivSelecter ID="DDL_JobTree" runat="server" />
<asp:TextBox ID="T_Postname" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="T_Postname" ErrorMessage="请填写职位名称" Display="Dynamic" />
<uc:PopDivSelecter ID="DDL_WorkCity" runat="server" />
<asp:TextBox ID="JobMan" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="JobMan" ErrorMessage="请填写招聘人数" Display="Dynamic" />
<uc:DropDownList ID="DDL_WorkExperience" runat="server" />
<uc:DropDownList ID="DDL_Salary" runat="server" />
<uc:DropDownList ID="DDL_Education" runat="server" />
<uc:DropDownList ID="DDL_JobType" runat="server" />
<asp:TextBox ID="TextBox_Requirements" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="TextBox_Requirements" ErrorMessage="请填写职位要求" Display="Dynamic" />
<asp:TextBox ID="TextBox_Contacts" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="TextBox_Contacts" ErrorMessage="请填写联系方式" Display="Dynamic" />
<asp:ImageButton ID="btn_save" runat="server" AlternateText="提交" OnClick="btn_save_Click1" />
<div>
<%= CompanyPName %>
<%= GoUrl %>
</div>
