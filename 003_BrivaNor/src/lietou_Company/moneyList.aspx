<%@ Page Language="C#" MasterPageFile="Default.Master" AutoEventWireup="true" CodeBehind="moneyList.aspx.cs" Inherits="BrivaNor.lietou_Company.moneyList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>gold: <%= gold.RemainAmount %> silver: <%= gold.HunterGold %></p>
    <form method="get" action="moneyList.aspx"><input type="text" name="startTime" /> <input type="text" name="endTime" /> <input type="submit" value="search" /></form>
    <table>
    <asp:Repeater ID="moneyListRP" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("qyname") %></td><td><%# Eval("message") %></td><td><%# Eval("Amount") %></td><td><%# Eval("RemainAmount") %></td><td><%# Eval("HunterGold") %></td><td><%# Eval("addgoldtime") %></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <div><%= paging %></div>
</asp:Content>
