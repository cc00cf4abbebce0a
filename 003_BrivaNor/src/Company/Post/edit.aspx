<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="edit.aspx.cs" Inherits="BrivaNor.Company.Post.Edit" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <asp:DropDownList ID="DDL_Bumen" runat="server" />
    <asp:TextBox ID="t_PostName" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" />
    <uc:PopDivSelecter ID="DDL_JobTree" runat="server" />
    <uc:DropDownList ID="DDL_JobType" runat="server" />
    <asp:TextBox ID="t_PersonNum" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" />
    <asp:RadioButtonList ID="rb_Sex" runat="server" />
    <asp:TextBox ID="t_AgeMin" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" />
    <asp:TextBox ID="t_AgeMax" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" />
    <uc:DropDownList ID="DDL_Edu" runat="server" />
    <asp:TextBox ID="t_Professional" runat="server" />
    <uc:DropDownList ID="DDL_Exp" runat="server" />
    <uc:DropDownList ID="DDL_Language" runat="server" />
    <asp:RadioButtonList ID="rb_LanguageLevel" runat="server" />
    <uc:DropDownList ID="DDL_PoliticalLandscape" runat="server" />
    <asp:TextBox ID="t_Huji" runat="server" />
    <uc:PopDivSelecter ID="DDL_WorkCity" runat="server" />
    <uc:DropDownList ID="DDL_SalaryType" runat="server" />
    <asp:TextBox ID="t_Other" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" />
    <asp:TextBox ID="t_Person" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" />
    <asp:TextBox ID="t_Mobile" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" />
    <asp:TextBox ID="t_Email" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" />
    <asp:TextBox ID="t_Address" runat="server" />
    <asp:Label ID="l_lookcount" runat="server" />
    <asp:Label ID="l_addtime" runat="server" />
    <asp:Label ID="l_overtime" runat="server" />
    <asp:Label ID="l_uptime" runat="server" />
    <asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
    <asp:ImageButton ID="btn_publish" runat="server" OnClick="btn_publish_Click1" />
</asp:Content>
