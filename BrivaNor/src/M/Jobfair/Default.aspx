<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Jobfair.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h1>招聘会 <%= ClassName %></h1>
    <asp:Panel ID="Panel_data" runat="server">
    <asp:Repeater ID="rp_jobfairs" runat="server">
        <ItemTemplate>
            <div><a href="/m/jobfair/details.aspx?id=<%# Eval("id") %>"><%# Eval("title") %></a> <%# Eval("StartDate", "{0:yyyy-MM-dd}") %> - <%# Eval("EndDate", "{0:yyyy-MM-dd}") %> <%# Eval("address") %> <%# Eval("status") %>
                <a href="/m/jobfair/companys.aspx?jid=<%# Eval("id") %>">参会企业</a></div>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:MobilePager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">暂无招聘会</asp:Panel>
</asp:Content>
