<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Hunter_ivite.aspx.cs" Inherits="BrivaNor.Admin.Hunter.Hunter_invite" %>
<%@ Import Namespace="System.Linq" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table id="list">
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate>
                <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("jobtitle") %></td><td><%# Eval("zpzw") %></td><td><%# status() %></td><td><%# string.Join(" ", dh.Where(d => d.value != "").Select(d => "<a class=\"status\" href=\"Hunter_ivite.aspx?action=editStatus&amp;id=" + Eval("id") + "&amp;status=" + d.value + "\">" + d.text + "</a>")) %> <a href="Hunter_ivite.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="del_button_Click" />
    </form>
    <script type="text/javascript">
        document.querySelectorAll("a.status").forEach(function (a) {
            a.onclick = function () { fetch(a.href, { credentials: "same-origin" }).then(function (r) { return r.json(); }).then(function (j) { alert(j.msg); location.reload(); }); return false; };
        });
    </script>
    <div>
    <%= paging %>
    </div>
</body>
</html>
