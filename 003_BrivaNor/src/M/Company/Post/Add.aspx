<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="BrivaNor.M.Company.Post.Add" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="p_publish" runat="server">
    </asp:Panel>
    <uc:DropDownList ID="DDL_Bumen" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" />
    <asp:TextBox ID="t_PostName" runat="server" />
    <uc:DropDownList ID="DDL_JobTree" runat="server" />
    <uc:DropDownList ID="DDL_JobType" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" />
    <cc1:TextBox_Html5_Number ID="t_PersonNum" runat="server" />
    <asp:RadioButtonList ID="rb_Sex" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" />
    <cc1:TextBox_Html5_Number ID="t_AgeMin" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" />
    <cc1:TextBox_Html5_Number ID="t_AgeMax" runat="server" />
    <uc:DropDownList ID="DDL_Edu" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
    <asp:TextBox ID="t_Professional" runat="server" />
    <uc:DropDownList ID="DDL_Exp" runat="server" />
    <uc:DropDownList ID="DDL_Language" runat="server" />
    <asp:RadioButtonList ID="rb_LanguageLevel" runat="server" />
    <uc:DropDownList ID="DDL_PoliticalLandscape" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" />
    <asp:TextBox ID="t_Huji" runat="server" />
    <uc:DropDownList ID="DDL_WorkCity" runat="server" />
    <uc:DropDownList ID="DDL_SalaryType" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" />
    <asp:TextBox ID="t_Other" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" />
    <asp:TextBox ID="t_Person" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" />
    <asp:TextBox ID="t_Mobile" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" />
    <asp:TextBox ID="t_Email" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" />
    <asp:TextBox ID="t_Address" runat="server" />
    <asp:Button ID="btn_add" runat="server" Text="btn_add" OnClick="btn_add_Click" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</asp:Content>
