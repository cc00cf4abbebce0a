<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_EditProfile.ascx.cs" Inherits="BrivaNor.M.Person.Profile.UC_EditProfile" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<div>姓名 <asp:TextBox ID="t_RealName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator14" runat="server" ControlToValidate="t_RealName" ErrorMessage="请填写姓名" Display="Dynamic" /></div>
<asp:RadioButtonList ID="DDL_Sex" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList>
<uc:DropDownList ID="DDL_PersonNowStatus" runat="server" Title="工作状态" />
<div>身高 <cc1:TextBox_Html5_Number ID="t_ShenGao" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_ShenGao" ErrorMessage="请填写身高" Display="Dynamic" /><asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="t_ShenGao" Type="Integer" MinimumValue="50" MaximumValue="250" ErrorMessage="身高不正确" Display="Dynamic" /></div>
<div>生日 <cc1:TextBox_Html5_Date ID="t_Birthday" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="t_Birthday" ErrorMessage="请填写生日" Display="Dynamic" /></div>
<div>户籍 <asp:TextBox ID="t_HuJi" runat="server" /></div>
<div>现居地 <asp:TextBox ID="t_XianJuDi" runat="server" /></div>
<div>身份证 <asp:TextBox ID="t_IdCode" runat="server" /><asp:RegularExpressionValidator ID="reg_IdCode" runat="server" ControlToValidate="t_IdCode" ValidationExpression="\d{15}|\d{17}[\dxX]" ErrorMessage="身份证号不正确" Display="Dynamic" /></div>
<div>民族 <asp:TextBox ID="t_Race" runat="server" /></div>
<uc:DropDownList ID="DDL_PoliticalLandscapeID" runat="server" Title="政治面貌" />
<div>专业 <asp:TextBox ID="t_Professional" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="t_Professional" ErrorMessage="请填写专业" Display="Dynamic" /></div>
<uc:DropDownList ID="DDL_EducationTypeID" runat="server" Title="最高学历" />
<uc:DropDownList ID="DDL_Langid" runat="server" Title="擅长语言" />
<uc:DropDownList ID="DDL_Langlevel" runat="server" Title="语言水平" />
<div>毕业学校 <asp:TextBox ID="t_School" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="t_School" ErrorMessage="请填写毕业学校" Display="Dynamic" /></div>
<uc:DropDownList ID="DDL_WorkYears" runat="server" Title="工作经验" />
<div id="introduce">能力与专长 <asp:TextBox ID="t_Nengli" runat="server" TextMode="MultiLine" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_Nengli" ErrorMessage="请填写能力与专长" Display="Dynamic" /></div>
<div>自我介绍 <asp:TextBox ID="t_Personintro" runat="server" TextMode="MultiLine" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_Personintro" ErrorMessage="请填写自我介绍" Display="Dynamic" /></div>
<div>手机 <asp:TextBox ID="t_Mobile" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="t_Mobile" ErrorMessage="请填写手机" Display="Dynamic" /><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="t_Mobile" ValidationExpression="\d{11}" ErrorMessage="手机号码格式不正确" Display="Dynamic" /></div>
<asp:CheckBox ID="cb_yc_lxdh" runat="server" Text="隐藏联系电话" />
<div>QQ <asp:TextBox ID="t_Oicq" runat="server" /></div>
<asp:UpdateProgress ID="UpdateProgress1" runat="server">
    <ProgressTemplate>
    </ProgressTemplate>
</asp:UpdateProgress>
<asp:Button ID="btn_save" runat="server" Text="保存" OnClick="btn_save_click" />
<asp:RadioButtonList ID="zhicheng" runat="server" />
<div>邮箱 <asp:TextBox ID="t_Email" runat="server" /></div>
<div><%= UserPname %> <%= Email %></div>
