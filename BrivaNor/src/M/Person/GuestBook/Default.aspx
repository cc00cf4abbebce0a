<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Person.GuestBook.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_data" runat="server">
    <asp:Repeater ID="rp_Data" runat="server">
        <ItemTemplate>
            <div><a href="/m/post/details.aspx?pn=<%# Eval("CompanyPName") %>&id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a> <%# Eval("CompanyName") %> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %>
                <div>问：<%# Eval("NeiRong") %></div>
                <div>答：<%# Eval("HuiFu") %></div></div>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:MobilePager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有留言</asp:Panel>
</asp:Content>
