<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="BrivaNor.M.Person.WillJob.Add" MasterPageFile="~/M/MasterPage/Site.master" %>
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
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <asp:Button ID="btn_add" runat="server" Text="保存" OnClick="btn_add_Click" />
</asp:Content>
