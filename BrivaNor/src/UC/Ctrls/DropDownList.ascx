<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DropDownList.ascx.cs" Inherits="BrivaNor.UC.Ctrls.DropDownList" %>
<div class="uc_ddl" style="width:<%= Width %>px">
    <span class="uc_ddl_text"><%= string.IsNullOrEmpty(hd_Text.Text) ? DefaultText : hd_Text.Text %></span>
    <asp:TextBox ID="hd_Value" runat="server" style="display:none" />
    <asp:TextBox ID="hd_Text" runat="server" style="display:none" />
    <ul class="uc_ddl_items">
    <asp:Repeater ID="ddl_items" runat="server">
        <ItemTemplate>
            <li><a href="###" onclick="document.getElementById('<%= hd_Value.ClientID %>').value='<%# Eval("Value") %>';document.getElementById('<%= hd_Text.ClientID %>').value=this.innerHTML;return false;"><%# Eval("Text") %></a></li>
        </ItemTemplate>
    </asp:Repeater>
    </ul>
</div>
