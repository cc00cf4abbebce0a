<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Cost.aspx.cs" Inherits="BrivaNor.Company.Money.Cost" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>消费记录</h3>
    <p><a href="/company/money/checkout.aspx">充值</a> <a href="/company/money/default.aspx">全部记录</a> <a href="/company/money/add.aspx">充值记录</a> <a href="/company/money/cost.aspx">消费记录</a></p>
    <asp:Panel ID="Panel_data" runat="server">
        <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
            <Columns>
                <asp:BoundField DataField="AddGoldTime" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField DataField="Message" HeaderText="说明" />
                <asp:BoundField DataField="AddAmount" HeaderText="收入（点）" />
                <asp:BoundField DataField="SubAmount" HeaderText="支出（点）" />
                <asp:BoundField DataField="RemainAmount" HeaderText="余额（点）" />
            </Columns>
        </asp:GridView>
        <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有记录。</asp:Panel>
</asp:Content>
