<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="showGold.aspx.cs" Inherits="BrivaNor.lietou_Person.showGold" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="ascx/renzhen_dh.ascx" TagPrefix="uc" TagName="renzhen_dh" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:renzhen_dh ID="renzhen_dh" runat="server" />
    <form method="get" action="showGold.aspx">开始时间：<input type="text" name="startTime" /> 结束时间：<input type="text" name="endTime" /> <input type="submit" value="查询" /></form>
    <p>金币：<%= gold.RemainAmount %> 银币：<%= gold.HunterGold %> <%= model.UserName %></p>
    <table>
    <asp:Repeater ID="goldlist" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("message") %></td><td><%# Eval("Amount") %></td><td><%# Eval("RemainAmount") %></td><td><%# Eval("addgoldtime") %></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <div><%= paging %></div>
</asp:Content>
