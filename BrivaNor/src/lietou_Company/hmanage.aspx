<%@ Page Language="C#" MasterPageFile="Default.Master" AutoEventWireup="true" CodeBehind="hmanage.aspx.cs" Inherits="BrivaNor.lietou_Company.hmanage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><%= gs.CompanyName %> 金币：<%= parentJB %> 银币：<%= parentLB %> 团队成员：<%= allcount.Rows.Count %></p>
    <ul id="guoupList">
    <asp:Repeater ID="guoupList" runat="server">
        <ItemTemplate><li class="group"><a href="hmanage.aspx?t=<%# Eval("id") %>"><%# Eval("name") %></a></li></ItemTemplate>
    </asp:Repeater>
    </ul>
    <form method="post" action="hmanage.aspx">
        姓名：<input type="text" name="hName" /> 编号：<input type="text" name="hIds" /> <input type="submit" name="submitB" value="搜索" />
    </form>
    <table id="ygList">
    <asp:Repeater ID="ygList" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("id") %></td><td><%# Eval("username") %></td><td><%# Eval("phone") %></td><td><%# Eval("groupID") %></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <select name="gid">
    <asp:Repeater ID="guoupList2" runat="server">
        <ItemTemplate><option value="<%# Eval("id") %>"><%# Eval("name") %></option></ItemTemplate>
    </asp:Repeater>
    </select>
</asp:Content>
