<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="BrivaNor.M._1ZP.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="p_have" runat="server">
    </asp:Panel>
    <asp:Repeater ID="Companyzp" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:MobilePager ID="Pager1" runat="server" />
    <asp:Panel ID="p_no" runat="server">
    </asp:Panel>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" />
    <asp:TextBox ID="t_key" runat="server" />
    <asp:Button ID="btn_search" runat="server" Text="btn_search" OnClick="btn_search_Click" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator14" runat="server" />
    <asp:TextBox ID="zw_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" />
    <cc1:TextBox_Html5_Number ID="pCount_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" />
    <asp:TextBox ID="yaoqiu_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" />
    <asp:TextBox ID="company" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" />
    <asp:TextBox ID="mobile_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
    <asp:TextBox ID="lxr_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" />
    <asp:TextBox ID="dizhi_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" />
    <asp:TextBox ID="yzm_text" runat="server" />
    <asp:Button ID="btn_save" runat="server" Text="btn_save" OnClick="btn_save_click" />
</asp:Content>
