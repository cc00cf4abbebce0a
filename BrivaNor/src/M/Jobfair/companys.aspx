<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="companys.aspx.cs" Inherits="BrivaNor.M.Jobfair.Companys" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h1>参会企业 <%= ClassName %></h1>
    <asp:Panel ID="Panel_data" runat="server">
    <asp:Repeater ID="rp_companys" runat="server">
        <ItemTemplate>
            <div><%# Eval("qyName") %> <%# Eval("zpzw") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:MobilePager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">暂无参会企业</asp:Panel>
</asp:Content>
