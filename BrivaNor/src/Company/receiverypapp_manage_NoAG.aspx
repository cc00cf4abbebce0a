<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="receiverypapp_manage_NoAG.cs" Inherits="BrivaNor.Company.receiverypapp_manage_NoAG" %>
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
        <table><tr><th></th><th>求职者</th><th>应聘时间</th><th>回复</th><th>操作</th></tr>
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate><tr><td><input type="checkbox" name="Checkbox" value="<%# Eval("id") %>" /></td><td><a href="/personhome/resume.aspx?id=<%# Eval("WillJobID") %>" target="_blank"><%# Eval("PersonSessName") %></a></td><td><%# Eval("AddTime") %></td><td><%# Eval("CompanyMsg") %></td><td><a href="receiverypapp_manage_NoAG.aspx?id=<%# Eval("id") %>">删除</a></td></tr></ItemTemplate>
        </asp:Repeater>
        </table>
        <div id="paging" runat="server"></div>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
