<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Company_search_Personzl.aspx.cs" Inherits="BrivaNor.Company_search_Personzl" %>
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
        <h2>人才搜索结果</h2>
        <table><tr><th>姓名</th><th>性别</th><th>专业</th><th>更新时间</th></tr>
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate><tr><td><a href="/personhome/resume.aspx?id=<%# Eval("id") %>" target="_blank"><%# Eval("prealname") %></a></td><td><%# Eval("psex") %></td><td><%# Eval("Professional") %></td><td><%# Eval("LatestUpdate", "{0:yyyy-MM-dd}") %></td></tr></ItemTemplate>
        </asp:Repeater>
        </table>
        <p>共<asp:Label ID="LbRecord" runat="server" />条，每页<asp:Label ID="LbPageRecord" runat="server" />条，第<asp:Label ID="CurrentPage" runat="server" />/<asp:Label ID="TotalPage" runat="server" />页
        <asp:HyperLink ID="Linkhead" runat="server" Text="首页" /> <asp:HyperLink ID="LinkPrev" runat="server" Text="上一页" /> <asp:HyperLink ID="LinkNext" runat="server" Text="下一页" /> <asp:HyperLink ID="LinkFoot" runat="server" Text="尾页" /></p>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
