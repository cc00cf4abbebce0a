<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="BrivaNor.Company.Post.Add" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
    <asp:DropDownList ID="DDL_Bumen" runat="server" />
    <uc:DropDownList ID="DDL_Edu" runat="server" />
    <uc:DropDownList ID="DDL_Exp" runat="server" />
    <uc:DropDownList ID="DDL_JobType" runat="server" />
    <uc:PopDivSelecter ID="DDL_JobTree" runat="server" />
    <uc:DropDownList ID="DDL_Language" runat="server" />
    <uc:DropDownList ID="DDL_PoliticalLandscape" runat="server" />
    <uc:DropDownList ID="DDL_SalaryType" runat="server" />
    <uc:PopDivSelecter ID="DDL_WorkCity" runat="server" />
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <asp:RadioButtonList ID="rb_LanguageLevel" runat="server" />
    <asp:RadioButtonList ID="rb_Sex" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" />
    <asp:TextBox ID="t_Address" runat="server" />
    <asp:TextBox ID="t_AgeMax" runat="server" />
    <asp:TextBox ID="t_AgeMin" runat="server" />
    <asp:TextBox ID="t_Email" runat="server" />
    <asp:TextBox ID="t_Huji" runat="server" />
    <asp:TextBox ID="t_Mobile" runat="server" />
    <asp:TextBox ID="t_Other" runat="server" />
    <asp:TextBox ID="t_Person" runat="server" />
    <asp:TextBox ID="t_PersonNum" runat="server" />
    <asp:TextBox ID="t_PostName" runat="server" />
    <asp:TextBox ID="t_Professional" runat="server" />
</asp:Content>
