<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../sendypapp2_manage.aspx.cs" Inherits="BrivaNor.Person_sendypapp2_manage" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Person/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
                <div class="yp"><input type="checkbox" name="Checkbox" value="<%# Eval("id") %>" /> <a href="/companyhome/post.aspx?pn=<%# Eval("CompanySessName") %>&amp;id=<%# Eval("PostID") %>">职位 <%# Eval("PostID") %></a> <a href="/companyhome/company.aspx?pn=<%# Eval("CompanySessName") %>"><%# Eval("CompanySessName") %></a> <%# Eval("AddTime") %> <%# isPast() %> <a href="?Action=Del&amp;id=<%# Eval("id") %>">删除</a></div>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Label ID="LbRecord" runat="server" />
        <asp:Label ID="CurrentPage" runat="server" />
        <asp:Label ID="TotalPage" runat="server" />
        <asp:Label ID="LbPageRecord" runat="server" />
        <asp:HyperLink ID="Linkhead" runat="server" />
        <asp:HyperLink ID="LinkPrev" runat="server" />
        <asp:HyperLink ID="LinkNext" runat="server" />
        <asp:HyperLink ID="LinkFoot" runat="server" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
