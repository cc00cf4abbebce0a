<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Filter.ascx.cs" Inherits="BrivaNor.PersonDH.UC.Filter" %>

<asp:Repeater ID="rp_Filter_PublishDate" runat="server">
    <ItemTemplate>
            <a href="?pdate=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="rp_Filter_Salary" runat="server">
    <ItemTemplate>
            <a href="?salary=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="rp_Filter_Exp" runat="server">
    <ItemTemplate>
            <a href="?exp=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="rp_Filter_Edu" runat="server">
    <ItemTemplate>
            <a href="?edu=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="rp_Filter_JobType" runat="server">
    <ItemTemplate>
            <a href="?jobtype=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
</asp:Repeater>
