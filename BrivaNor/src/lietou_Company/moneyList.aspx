<%@ Page Language="C#" MasterPageFile="Default.Master" AutoEventWireup="true" CodeBehind="moneyList.aspx.cs" Inherits="BrivaNor.lietou_Company.moneyList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>金币：<%= gold.RemainAmount %> 银币：<%= gold.HunterGold %></p>
    <form method="get" action="moneyList.aspx">开始时间：<input type="text" name="startTime" /> 结束时间：<input type="text" name="endTime" /> <input type="submit" value="搜索" /></form>
    <table>
    <asp:Repeater ID="moneyListRP" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("qyname") %></td><td><%# Eval("message") %></td><td><%# Eval("Amount") %></td><td><%# Eval("RemainAmount") %></td><td><%# Eval("HunterGold") %></td><td><%# Eval("addgoldtime") %></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <div><%= paging %></div>
</asp:Content>
