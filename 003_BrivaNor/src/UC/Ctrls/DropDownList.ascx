<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DropDownList.ascx.cs" Inherits="BrivaNor.UC.Ctrls.DropDownList" %>

<ul><asp:Repeater ID="ddl_items" runat="server">
    <ItemTemplate><li data-value="<%# Eval("Value") %>"><%# Eval("Text") %></li>
    </ItemTemplate>
</asp:Repeater></ul>
<asp:TextBox ID="hd_Value" runat="server" />
<asp:TextBox ID="hd_Text" runat="server" />
