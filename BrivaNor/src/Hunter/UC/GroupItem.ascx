<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="GroupItem.ascx.cs" Inherits="BrivaNor.Hunter.UC.GroupItem" %>

<asp:Repeater ID="Repeater_posts" runat="server">
    <ItemTemplate>
            <div><a href="/hunter/post.aspx?id=<%# Eval("Hunter_Post_ID") %>"><%# Eval("PostName") %></a> <%# Eval("CompanyName") %> <%# Eval("WorkCity") %> <%# Eval("Education") %> <%# Eval("WorkExperience") %></div>
        </ItemTemplate>
</asp:Repeater>
