<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Hunter_Company.aspx.cs" Inherits="BrivaNor.Admin.Hunter.Hunter_Company" %>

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
                <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("login") %></td><td><%# Server.HtmlEncode(Eval("CompanyName").ToString()) %></td><td><%# Eval("status") %></td><td><a href="javascript:post('Hunter_Company.aspx?action=shenhe', 'status=1&amp;id=<%# Eval("id") %>')">审核</a> <a href="Hunter_Company.aspx?action=dl&amp;cid=<%# Eval("id") %>">登录</a> <a href="javascript:choose('pwd', <%# Eval("id") %>)">修改</a> <a href="javascript:choose('topup', <%# Eval("id") %>)">充值</a> <a href="Hunter_Company.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="del_button_Click" />
    </form>
    <form id="pwd" method="post" action="Hunter_Company.aspx?action=edit" onsubmit="return send(this)" style="display:none">
        <input type="hidden" name="id" />新密码：<input type="password" name="p" /> <input type="submit" value="修改" />
    </form>
    <form id="topup" method="post" action="Hunter_Person.aspx?action=addmoney&amp;type=ltcompany" onsubmit="return send(this)" style="display:none">
        <input type="hidden" name="hid" />充值：<input type="text" name="moneytxt" /> <select name="money"><option value="jb">金币</option><option value="lb">银币</option></select> <input type="submit" value="充值" />
    </form>
    <script type="text/javascript">function post(u, d) { var x = new XMLHttpRequest(); x.open("POST", u); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onload = function () { alert(JSON.parse(x.responseText).msg); location.reload(); }; x.send(d); }
        function choose(f, id) { f = document.getElementById(f); f.elements[0].value = id; f.style.display = ""; }
        function send(f) { post(f.action, new URLSearchParams(new FormData(f)).toString()); return false; }</script>
    <div>
    <%= paging %>
    </div>
</body>
</html>
