<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_EditProfile.ascx.cs" Inherits="BrivaNor.M.Person.Profile.UC_EditProfile" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:RequiredFieldValidator ID="RequiredFieldValidator14" runat="server" />
<asp:TextBox ID="t_RealName" runat="server" />
<asp:RadioButtonList ID="DDL_Sex" runat="server" />
<uc:DropDownList ID="DDL_PersonNowStatus" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" />
<asp:RangeValidator ID="RangeValidator2" runat="server" />
<cc1:TextBox_Html5_Number ID="t_ShenGao" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" />
<cc1:TextBox_Html5_Date ID="t_Birthday" runat="server" />
<asp:TextBox ID="t_HuJi" runat="server" />
<asp:TextBox ID="t_XianJuDi" runat="server" />
<asp:RegularExpressionValidator ID="reg_IdCode" runat="server" />
<asp:TextBox ID="t_IdCode" runat="server" />
<asp:TextBox ID="t_Race" runat="server" />
<uc:DropDownList ID="DDL_PoliticalLandscapeID" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" />
<asp:TextBox ID="t_Professional" runat="server" />
<uc:DropDownList ID="DDL_EducationTypeID" runat="server" />
<uc:DropDownList ID="DDL_Langid" runat="server" />
<uc:DropDownList ID="DDL_Langlevel" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" />
<asp:TextBox ID="t_School" runat="server" />
<uc:DropDownList ID="DDL_WorkYears" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" />
<asp:TextBox ID="t_Nengli" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
<asp:TextBox ID="t_Personintro" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" />
<asp:TextBox ID="t_Mobile" runat="server" />
<asp:CheckBox ID="cb_yc_lxdh" runat="server" />
<asp:TextBox ID="t_Oicq" runat="server" />
<asp:UpdateProgress ID="UpdateProgress1" runat="server">
    <ProgressTemplate>
    </ProgressTemplate>
</asp:UpdateProgress>
<asp:Button ID="btn_save" runat="server" Text="btn_save" OnClick="btn_save_click" />
<asp:RadioButtonList ID="zhicheng" runat="server" />
<asp:TextBox ID="t_Email" runat="server" />
<div>
<%= Email %>
<%= FinishedGoURL %>
<%= UserPname %>
</div>
