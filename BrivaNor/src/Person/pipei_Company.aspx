<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pipei_Company.aspx.cs" Inherits="BrivaNor.Person.pipei_Company" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Person/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
                <div class="pipei"><a href="/companyhome/post.aspx?pn=<%# Eval("qyname") %>&amp;id=<%# Eval("id") %>"><%# Eval("zpzw") %></a> <%# Eval("qyname") %> <%# Eval("zpmoney") %> <%# Eval("uptime") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <div id="paging" runat="server"></div>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
