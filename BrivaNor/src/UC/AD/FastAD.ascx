<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FastAD.ascx.cs" Inherits="BrivaNor.UC.AD.FastAD" %>
<asp:Repeater ID="rp_ads" runat="server">
    <ItemTemplate>
        <div class="<%= ViewState["ClassName"] %>">
            <a href="<%# Eval("Go_URL") %>" target="_blank" title="<%# Eval("Title") %>"><img src="/ad/fastad/<%# Eval("Img_URL") %>" alt="<%# Eval("Alt") %>" /></a>
        </div>
    </ItemTemplate>
</asp:Repeater>
