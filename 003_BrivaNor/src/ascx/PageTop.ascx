<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="../ascx_PageTop.ascx.cs" Inherits="BrivaNor.ascx_PageTop" %>

<asp:Repeater ID="banner_ad" runat="server">
    <ItemTemplate>
            <a href="<%# Eval("Go_URL") %>"><%# Eval("title") %></a>
        </ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="From_RP" runat="server">
    <ItemTemplate>
            <a href="http://<%# Eval("Host_EnName") %>"><%# Eval("Host_CnName") %></a>
        </ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="HotSearch" runat="server">
    <ItemTemplate>
            <a href="/Default_search.aspx?s2=<%# Eval("id") %>&s5="><%# Eval("name") %></a>
        </ItemTemplate>
</asp:Repeater>
个人 <input type="text" name="P_Name" /> <input type="password" name="P_Pwd" />
<asp:Button ID="P_Button" runat="server" Text="个人登录" OnClick="P_Button_Click" />
企业 <input type="text" name="C_Name" /> <input type="password" name="C_Pwd" />
<asp:Button ID="C_Button" runat="server" Text="企业登录" OnClick="C_Button_Click" />
<div>
<%= _cookies %>
<%= _host %>
<%= Top_GG %>
<%= top_img %>
<%= _phone %>
</div>
