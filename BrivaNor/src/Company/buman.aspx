<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="buman.cs" Inherits="BrivaNor.Company.buman" %>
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
        <table><tr><th>部门</th><th>添加时间</th></tr>
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate><tr><td><%# Eval("bumen_name") %></td><td><%# Eval("addtime") %></td></tr></ItemTemplate>
        </asp:Repeater>
        </table>
        <asp:Button ID="del_Button1" runat="server" Text="删除" OnClick="del_Button1_Click" />
        <div id="paging" runat="server"></div>
        <uc:ascx_PageFooter ID="PageFooter1" runat="server" />
    </form>
</body>
</html>
