<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Company_receiveypapp_manage.aspx.cs" Inherits="BrivaNor.Company_receiveypapp_manage" %>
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
        <table><tr><th></th><th>求职者</th><th>应聘时间</th><th>回复</th><th>操作</th></tr>
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate><tr><td><input type="checkbox" name="Checkbox" value="<%# Eval("id") %>" /></td><td><a href="/personhome/resume.aspx?id=<%# Eval("WillJobID") %>" target="_blank"><%# Eval("PersonSessName") %></a></td><td><%# Eval("AddTime") %></td><td><%# Eval("CompanyMsg") %></td><td><a href="receiveypapp_manage.aspx?id=<%# Eval("id") %>">查看</a></td></tr></ItemTemplate>
        </asp:Repeater>
        </table>
        <div id="paging" runat="server"></div>
        <asp:Button ID="Button1" runat="server" Text="发送面试通知" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="发送拒绝通知" OnClick="Button2_Click" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= _from %>
    <%= _qylxr %>
    <%= _qylxmobile %>
    <%= _date %>
    </div>
</body>
</html>
