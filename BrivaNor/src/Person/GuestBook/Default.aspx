<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Person.GuestBook.Default" MasterPageFile="~/Person/Default.Master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_data" runat="server">
    <asp:Repeater ID="rp_Data" runat="server">
        <ItemTemplate>
            <div class="guestbook">
                <a href="/companyhome/post.aspx?pn=<%# Eval("CompanyPName") %>&amp;id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a>
                <a href="/companyhome/company.aspx?pn=<%# Eval("CompanyPName") %>"><%# Eval("CompanyName") %></a> <%# Eval("AddTime") %>
                <p class="ask"><%# Eval("NeiRong") %></p>
                <p class="answer"><%# Eval("HuiFu") %></p>
            </div>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有留言</asp:Panel>
</asp:Content>
