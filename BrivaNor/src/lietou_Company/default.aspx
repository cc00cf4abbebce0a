<%@ Page Language="C#" MasterPageFile="Default.Master" AutoEventWireup="true" CodeBehind="_default.aspx.cs" Inherits="BrivaNor.lietou_Company._default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>公司名称：<%= gs.CompanyName %> 金币：<%= gold.RemainAmount %> 银币：<%= gold.HunterGold %></p>
    <p>猎头顾问：<%= hunterCount %> 猎头职位：<%= inviteCount %></p>
    <table id="ygList">
    <asp:Repeater ID="ygList" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("id") %></td><td><%# Eval("username") %></td><td><%# Eval("phone") %></td><td><a href="yuangongList.aspx?status=<%# Eval("sure") %>">审核顾问</a></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <table id="inviteList">
    <asp:Repeater ID="inviteList" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("jobtitle") %></td><td><%# Eval("username") %></td><td><a href="joblist.aspx">审核职位</a></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
</asp:Content>
