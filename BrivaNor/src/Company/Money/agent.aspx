<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="agent.aspx.cs" Inherits="BrivaNor.Company.Money.agent" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>代理商价格</h3>
    <table>
        <tr><th>代理级别</th><th>购买价</th><th>返点</th><th>超额返点</th></tr>
        <asp:Repeater ID="list" runat="server">
            <ItemTemplate><tr><td><%# Eval("name") %></td><td><%# Eval("buy") %></td><td><%# Eval("get_fj") %></td><td><%# Eval("get_fjover") %></td></tr></ItemTemplate>
        </asp:Repeater>
    </table>
    <p><a href="/company/?action=agent">申请成为代理商</a></p>
</asp:Content>
