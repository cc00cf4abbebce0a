<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="BrivaNor.M._1ZP.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div><asp:TextBox ID="t_key" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="t_key" ErrorMessage="请填写关键字" Display="Dynamic" ValidationGroup="search" />
    <asp:Button ID="btn_search" runat="server" Text="搜索" OnClick="btn_search_Click" ValidationGroup="search" /></div>
    <asp:Panel ID="p_have" runat="server">
    <asp:Repeater ID="Companyzp" runat="server">
        <ItemTemplate>
            <div><%# Eval("Zw") %> <%# Eval("Company") %> 招 <%# Eval("PCount") %> 人 <%# Eval("AddTime", "{0:yyyy-MM-dd}") %>
                <div><%# Eval("Yaoqiu") %></div>
                <div><%# Eval("Lxr") %> <%# Eval("Mobile") %> <%# Eval("Dizhi") %></div></div>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:MobilePager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="p_no" runat="server">暂无职位</asp:Panel>
    <h2>发布一折招聘</h2>
    <div>职位 <asp:TextBox ID="zw_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator14" runat="server" ControlToValidate="zw_text" ErrorMessage="请填写职位" Display="Dynamic" ValidationGroup="add" /></div>
    <div>人数 <cc1:TextBox_Html5_Number ID="pCount_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="pCount_text" ErrorMessage="请填写人数" Display="Dynamic" ValidationGroup="add" /></div>
    <div>要求 <asp:TextBox ID="yaoqiu_text" runat="server" TextMode="MultiLine" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="yaoqiu_text" ErrorMessage="请填写要求" Display="Dynamic" ValidationGroup="add" /></div>
    <div>公司 <asp:TextBox ID="company" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="company" ErrorMessage="请填写公司" Display="Dynamic" ValidationGroup="add" /></div>
    <div>手机 <asp:TextBox ID="mobile_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="mobile_text" ErrorMessage="请填写手机" Display="Dynamic" ValidationGroup="add" /></div>
    <div>联系人 <asp:TextBox ID="lxr_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="lxr_text" ErrorMessage="请填写联系人" Display="Dynamic" ValidationGroup="add" /></div>
    <div>地址 <asp:TextBox ID="dizhi_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="dizhi_text" ErrorMessage="请填写地址" Display="Dynamic" ValidationGroup="add" /></div>
    <div>验证码 <asp:TextBox ID="yzm_text" runat="server" /> <img src="/ascx/RndNumber.aspx" alt="" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="yzm_text" ErrorMessage="请填写验证码" Display="Dynamic" ValidationGroup="add" /></div>
    <asp:Button ID="btn_save" runat="server" Text="发布" OnClick="btn_save_click" ValidationGroup="add" />
</asp:Content>
