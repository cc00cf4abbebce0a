<%@ Page Language="C#" MasterPageFile="Default.Master" AutoEventWireup="true" CodeBehind="_default.aspx.cs" Inherits="BrivaNor.lietou_Company._default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>gs: <%= gs.CompanyName %> gold: <%= gold.RemainAmount %> / <%= gold.HunterGold %></p>
    <p>hunterCount: <%= hunterCount %> inviteCount: <%= inviteCount %></p>
    <table id="ygList">
    <asp:Repeater ID="ygList" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("id") %></td><td><%# Eval("username") %></td><td><%# Eval("phone") %></td><td><a href="yuangongList.aspx?status=<%# Eval("sure") %>">yuangongList</a></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <table id="inviteList">
    <asp:Repeater ID="inviteList" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("jobtitle") %></td><td><%# Eval("username") %></td><td><a href="joblist.aspx">joblist</a></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
</asp:Content>
