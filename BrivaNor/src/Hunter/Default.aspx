<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Hunter.Default" %>
<%@ Register Src="~/UC/Common/TopBar.ascx" TagPrefix="uc" TagName="TopBar" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Hunter/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/Hunter/UC/GroupItem.ascx" TagPrefix="uc" TagName="GroupItem" %>
<%@ Register Src="~/Hunter/UC/HunterLinks.ascx" TagPrefix="uc" TagName="HunterLinks" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:TopBar ID="TopBar1" runat="server" />
    <uc:Nav ID="Nav" runat="server" />
    <uc:SubNav ID="SubNav" runat="server" />
    <asp:Repeater ID="Repeater_latest_posts" runat="server">
        <ItemTemplate>
            <h3><a href="/hunter/posts.aspx?job=<%# Eval("Value") %>"><%# Eval("Name") %></a></h3><uc:GroupItem ID="GroupItem1" runat="server" p_PostID='<%# Convert.ToInt32(Eval("Value")) %>' />
        </ItemTemplate>
    </asp:Repeater>
    <uc:HunterLinks ID="HunterLinks1" runat="server" />
    <asp:Repeater ID="Repeater_resums" runat="server">
        <ItemTemplate>
            <div><a href="/hunter/resume.aspx?id=<%# Eval("Hunter_Resume_ID") %>"><%# Eval("DesirePostName") %></a> <%# Eval("Name") %> <%# Eval("Sex") %> <%# Eval("EducationName") %> <%# Eval("WorkYear") %> <%# Eval("NowCity") %> <%# Eval("AddDate", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
</body>
</html>
