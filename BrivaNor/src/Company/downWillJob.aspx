<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="downWillJob.cs" Inherits="BrivaNor.Company.downWillJob" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Company/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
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
        <table><tr><th>简历</th><th>说明</th><th>下载时间</th></tr>
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate><tr><td><a href="/personhome/resume.aspx?id=<%# Eval("WillJobID") %>" target="_blank"><%# Eval("WillJobID") %></a></td><td><%# Eval("msg") %></td><td><%# Eval("DownloadDate") %></td></tr></ItemTemplate>
        </asp:Repeater>
        </table>
        <div id="paging" runat="server"></div>
        <uc:ascx_PageFooter ID="PageFooter1" runat="server" />
    </form>
</body>
</html>
