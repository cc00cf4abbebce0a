<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Company_goldManage.cs" Inherits="BrivaNor.Company_goldManage" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Company/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>财务记录</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        <h2>财务记录</h2>
        <p>点卡余额：<asp:Label ID="GoldCount" runat="server" /> <a href="/company/money/checkout.aspx">充值</a></p>
        <table><tr><th>时间</th><th>说明</th><th>数额</th><th>余额</th></tr>
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate><tr><td><%# Eval("addgoldtime") %></td><td><%# Eval("message") %></td><td><%# Eval("Amount") %></td><td><%# Eval("RemainAmount") %></td></tr></ItemTemplate>
        </asp:Repeater>
        </table>
        <p>共<asp:Label ID="LbRecord" runat="server" />条，每页<asp:Label ID="LbPageRecord" runat="server" />条，第<asp:Label ID="CurrentPage" runat="server" />/<asp:Label ID="TotalPage" runat="server" />页
        <asp:HyperLink ID="Linkhead" runat="server" Text="首页" /> <asp:HyperLink ID="LinkPrev" runat="server" Text="上一页" /> <asp:HyperLink ID="LinkNext" runat="server" Text="下一页" /> <asp:HyperLink ID="LinkFoot" runat="server" Text="尾页" /></p>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
