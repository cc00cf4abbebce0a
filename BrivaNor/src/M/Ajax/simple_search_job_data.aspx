<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="simple_search_job_data.History.aspx.cs" Inherits="BrivaNor.M.Ajax.simple_search_job_data" %>
<asp:Repeater ID="rp_history" runat="server"><ItemTemplate><a href="/m/persondh/search.aspx?key=<%# Server.UrlEncode((string)Eval("Key")) %>"><%# Eval("Key") %></a>
</ItemTemplate></asp:Repeater>
