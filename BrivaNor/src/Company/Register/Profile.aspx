<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Profile.aspx.cs" Inherits="BrivaNor.Company.Register.Profile" MasterPageFile="~/MasterPage/Simple.Master" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>

<asp:Content ContentPlaceHolderID="Nav" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>第二步：填写企业资料</h2>
    <table>
        <tr><td>企业名称：</td><td><asp:TextBox ID="t_CompanyName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="t_CompanyName" ErrorMessage="请填写企业名称" Display="Dynamic" /></td></tr>
        <tr><td>企业类型：</td><td><uc:DropDownList ID="DDL_CompanyTypeID" runat="server" /></td></tr>
        <tr><td>企业行业：</td><td><uc:DropDownList ID="DDL_TradeID" runat="server" /></td></tr>
        <tr><td>所在城市：</td><td><uc:PopDivSelecter ID="DDL_CityID" runat="server" /></td></tr>
        <tr><td>注册资金（万元）：</td><td><asp:TextBox ID="t_RegisterMoney" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_RegisterMoney" ErrorMessage="请填写注册资金" Display="Dynamic" /></td></tr>
        <tr><td>企业人数：</td><td><uc:DropDownList ID="DDL_CompanySizeTypeID" runat="server" /></td></tr>
        <tr><td>成立时间：</td><td><asp:TextBox ID="t_CompanyStartDate" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_CompanyStartDate" ErrorMessage="请填写成立时间" Display="Dynamic" /></td></tr>
        <tr><td>福利：</td><td><asp:CheckBoxList ID="cb_Fuli" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem>高薪</asp:ListItem><asp:ListItem>年终奖</asp:ListItem><asp:ListItem>公费旅游</asp:ListItem>
                <asp:ListItem>公费培训</asp:ListItem><asp:ListItem>8小时工作</asp:ListItem><asp:ListItem>保险</asp:ListItem>
            </asp:CheckBoxList></td></tr>
        <tr><td>企业介绍：</td><td><asp:TextBox ID="t_Introduce" runat="server" TextMode="MultiLine" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_Introduce" ErrorMessage="请填写企业介绍" Display="Dynamic" /></td></tr>
    </table>
    <asp:ImageButton ID="btn_next_step" runat="server" AlternateText="下一步" OnClick="btn_save_Click1" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
</asp:Content>
