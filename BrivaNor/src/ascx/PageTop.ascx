<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="../ascx_PageTop.ascx.cs" Inherits="BrivaNor.ascx_PageTop" %>
<div class="pagetop">
    <div class="sites">分站：<asp:Repeater ID="From_RP" runat="server"><ItemTemplate><a href="http://<%# Eval("Host_EnName") %>.<%= _host %>/"><%# Eval("Host_CnName") %></a> </ItemTemplate></asp:Repeater></div>
    <div class="gg"><%= Top_GG %></div>
    <a href="/"><img src="<%= string.IsNullOrEmpty(top_img) ? "/images/logo.gif" : top_img %>" alt="logo" /></a>
    <asp:Repeater ID="banner_ad" runat="server"><ItemTemplate><a href="<%# Eval("Go_URL") %>" target="_blank"><img src="/ad/fastad/<%# Eval("Img_URL") %>" alt="<%# Eval("Alt") %>" /></a></ItemTemplate></asp:Repeater>
    服务热线：<%= _phone %>
    <% if (_cookies == null) { %>
    <div class="toplogin">
        个人：<input type="text" name="P_Name" /> <input type="password" name="P_Pwd" /> <asp:Button ID="P_Button" runat="server" Text="个人登录" OnClick="P_Button_Click" />
        企业：<input type="text" name="C_Name" /> <input type="password" name="C_Pwd" /> <asp:Button ID="C_Button" runat="server" Text="企业登录" OnClick="C_Button_Click" />
    </div>
    <% } else { %>
    <div class="toplogin"><a href="/Person/Default.aspx">个人中心</a> | <a href="/Company/Default.aspx">企业中心</a></div>
    <% } %>
    <div class="hotsearch">热门搜索：<asp:Repeater ID="HotSearch" runat="server"><ItemTemplate><a href="/persondh/latest.aspx?job=<%# Eval("id") %>"><%# Eval("name") %></a> </ItemTemplate></asp:Repeater></div>
</div>
