<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Person_sendypapp_manage.aspx.cs" Inherits="BrivaNor.Person_sendypapp_manage" %>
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
                <div class="yp"><input type="checkbox" name="Checkbox" value="<%# Eval("id") %>" /> <a href="/companyhome/post.aspx?pn=<%# Eval("CompanySessName") %>&amp;id=<%# Eval("PostID") %>">职位 <%# Eval("PostID") %></a> <a href="/companyhome/company.aspx?pn=<%# Eval("CompanySessName") %>"><%# Eval("CompanySessName") %></a> <%# Eval("AddTime") %> <%# isPast() %> <%# PersonMsg() %> <a href="?Action=Del&amp;id=<%# Eval("id") %>">删除</a></div>
            </ItemTemplate>
        </asp:Repeater>
        <div id="paging" runat="server"></div>
        <asp:Button ID="Button1" runat="server" Text="发送拒绝通知" OnClick="Button1_Click" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
