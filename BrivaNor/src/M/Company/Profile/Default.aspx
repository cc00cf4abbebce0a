<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Company.Profile.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div>企业名称 <asp:TextBox ID="t_CompanyName" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="t_CompanyName" ErrorMessage="请填写企业名称" Display="Dynamic" /></div>
    <uc:DropDownList ID="DDL_CompanyTypeID" runat="server" Title="企业性质" />
    <uc:DropDownList ID="DDL_TradeID" runat="server" Title="所属行业" />
    <uc:DropDownList ID="DDL_CityID" runat="server" Title="所在城市" />
    <div>注册资金 <cc1:TextBox_Html5_Number ID="t_RegisterMoney" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_RegisterMoney" ErrorMessage="请填写注册资金" Display="Dynamic" /></div>
    <uc:DropDownList ID="DDL_CompanySizeTypeID" runat="server" Title="企业规模" />
    <div>成立时间 <cc1:TextBox_Html5_Date ID="t_CompanyStartDate" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="t_CompanyStartDate" ErrorMessage="请填写成立时间" Display="Dynamic" /></div>
    <div>福利 <asp:CheckBoxList ID="cb_Fuli" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem>高薪</asp:ListItem><asp:ListItem>年终奖</asp:ListItem><asp:ListItem>公费旅游</asp:ListItem>
        <asp:ListItem>公费培训</asp:ListItem><asp:ListItem>8小时工作</asp:ListItem><asp:ListItem>保险</asp:ListItem>
    </asp:CheckBoxList></div>
    <div>企业介绍 <asp:TextBox ID="t_Introduce" runat="server" TextMode="MultiLine" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_Introduce" ErrorMessage="请填写企业介绍" Display="Dynamic" /></div>
    <asp:Button ID="btn_save" runat="server" Text="保存" OnClick="btn_save_Click" />
</asp:Content>
