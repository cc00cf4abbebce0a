<%@ Page Language="C#" MasterPageFile="Default.Master" AutoEventWireup="true" CodeBehind="yuangongList.aspx.cs" Inherits="BrivaNor.lietou_Company.yuangongList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <form method="get" action="yuangongList.aspx">姓名：<input type="text" name="key" /> <input type="hidden" name="status" value="<%= HttpUtility.HtmlAttributeEncode(Request.QueryString["status"] ?? "") %>" /> <input type="submit" value="搜索" /></form>
    <form method="get" action="yuangongList.aspx"><input type="hidden" name="action" value="guanlianall" />
    <table>
    <asp:Repeater ID="rpList" runat="server">
        <ItemTemplate><tr class="item"><td><%# Eval("id") %></td><td><%# Eval("username") %></td><td><%# Eval("phone") %></td><td><%# Eval("sure") %></td><td><input type="checkbox" name="arrayid" value="<%# Eval("id") %>" /> <a href="yuangongList.aspx?action=guanlian&amp;sure=1&amp;hid=<%# Eval("id") %>">关联</a></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <input type="submit" value="关联选中" /></form>
    <form method="post" action="yuangongList.aspx?action=shenhe">
        <select name="id"><% foreach (System.Data.DataRow r in ((System.Data.DataTable)rpList.DataSource).Rows) { %><option value="<%= r["id"] %>"><%= HttpUtility.HtmlEncode(r["username"]) %></option><% } %></select>
        <select name="sure"><option value="congyeSure">从业资格</option><option value="sfzSure">身份证</option><option value="CompanySure">公司认证</option></select>
        <select name="type"><option value="1">通过</option><option value="2">不通过</option></select>
        <input type="text" name="text" /> <input type="submit" value="审核" />
    </form>
    <div><%= paging %> <%= _url %></div>
</asp:Content>
