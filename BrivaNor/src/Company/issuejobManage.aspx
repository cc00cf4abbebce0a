<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Company_issuejobManage.cs" Inherits="BrivaNor.Company_issuejobManage" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Company/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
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
        <asp:RadioButtonList ID="RB1" runat="server" />
        <asp:DropDownList ID="DropDownList1" runat="server" />
        <table><tr><th>职位</th><th>发布时间</th><th>到期时间</th><th>浏览</th><th>操作</th></tr>
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate><tr><td><a href="/companyhome/post.aspx?id=<%# Eval("id") %>" target="_blank"><%# Eval("zpzw") %></a></td><td><%# Eval("addtime") %></td><td><%# Eval("overtime") %></td><td><%# Eval("lookcount") %></td><td><a href="issuejobManage.aspx?Action=F5&amp;id=<%# Eval("id") %>">刷新</a> <a href="issuejobManage.aspx?Action=Pause&amp;id=<%# Eval("id") %>">暂停/恢复</a> <a href="issuejobManage.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr></ItemTemplate>
        </asp:Repeater>
        </table>
        <div id="paging" runat="server"></div>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= qy_User %>
    <%= s_urgent %>
    <%= zt %>
    </div>
</body>
</html>
