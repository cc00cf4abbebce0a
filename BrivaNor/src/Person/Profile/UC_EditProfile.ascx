<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_EditProfile.ascx.cs" Inherits="BrivaNor.Person.Profile.UC_EditProfile" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<asp:TextBox ID="t_RealName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator14" runat="server" ControlToValidate="t_RealName" ErrorMessage="*" Display="Dynamic" />
<asp:RadioButtonList ID="DDL_Sex" runat="server" RepeatLayout="Flow"><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:RadioButtonList>
<uc:DropDownList ID="DDL_PersonNowStatus" runat="server" />
<asp:TextBox ID="t_ShenGao" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_ShenGao" ErrorMessage="*" Display="Dynamic" />
<asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="t_ShenGao" MinimumValue="0" MaximumValue="300" Type="Integer" ErrorMessage="*" Display="Dynamic" />
<asp:TextBox ID="t_Birthday" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_Birthday" ErrorMessage="*" Display="Dynamic" />
<asp:TextBox ID="t_HuJi" runat="server" />
<asp:TextBox ID="t_XianJuDi" runat="server" />
<asp:TextBox ID="t_IdCode" runat="server" />
<asp:RegularExpressionValidator ID="reg_IdCode" runat="server" ControlToValidate="t_IdCode" ErrorMessage="*" Display="Dynamic" />
<asp:FileUpload ID="idCode_UpLoad_1" runat="server" />
<asp:FileUpload ID="idCode_UpLoad_2" runat="server" />
<asp:TextBox ID="t_Race" runat="server" />
<uc:DropDownList ID="DDL_PoliticalLandscapeID" runat="server" />
<asp:TextBox ID="t_Professional" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_Professional" ErrorMessage="*" Display="Dynamic" />
<uc:DropDownList ID="DDL_EducationTypeID" runat="server" />
<asp:FileUpload ID="edu_UpLoad" runat="server" />
<uc:DropDownList ID="DDL_Langid" runat="server" />
<asp:RadioButtonList ID="DDL_Langlevel" runat="server" RepeatLayout="Flow"><asp:ListItem>一般</asp:ListItem><asp:ListItem>良好</asp:ListItem><asp:ListItem>熟练</asp:ListItem><asp:ListItem>精通</asp:ListItem></asp:RadioButtonList>
<asp:TextBox ID="t_School" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="t_School" ErrorMessage="*" Display="Dynamic" />
<uc:DropDownList ID="DDL_WorkYears" runat="server" />
<asp:TextBox ID="t_Nengli" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="t_Nengli" ErrorMessage="*" Display="Dynamic" />
<asp:TextBox ID="t_Personintro" runat="server" />
<asp:TextBox ID="t_Mobile" runat="server" />
<input id="yc_lxdh" runat="server" type="checkbox" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="t_Mobile" ErrorMessage="*" Display="Dynamic" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="t_Mobile" ErrorMessage="*" Display="Dynamic" />
<asp:TextBox ID="t_Oicq" runat="server" />
<asp:TextBox ID="pEmail" runat="server" />
<asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
<asp:RadioButtonList ID="zhicheng" runat="server" />
<asp:TextBox ID="t_Email" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="t_Email" ErrorMessage="*" Display="Dynamic" />
