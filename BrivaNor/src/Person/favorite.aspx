<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Person_favorite.aspx.cs" Inherits="BrivaNor.Person_favorite" %>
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
                <div class="favorite"><a href="/companyhome/post.aspx?pn=<%# Eval("CompanySessName") %>&amp;id=<%# Eval("PostID") %>">职位 <%# Eval("PostID") %></a> <%# Eval("CompanySessName") %> <%# Eval("AddTime") %> <a href="/Company/Lookzl_sendapp.aspx?id=<%# Eval("PostID") %>&amp;type=send">申请</a> <a href="?Action=Del&amp;id=<%# Eval("id") %>">删除</a></div>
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
