<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tixianPromote.aspx.cs" Inherits="BrivaNor.Admin.Person.tixianPromote" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>推广提现</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><% foreach (var d in dh) { %><a href="tixianPromote.aspx?Action=<%= d.value %>"><%= d.text %></a> <% } %></p>
        <asp:Panel ID="Manage" runat="server">
            <table>
                <tr><th></th><th>会员</th><th>资料</th><th>积分</th><th>提现信息</th><th>状态</th><th>时间</th><th>操作</th></tr>
                <asp:Repeater ID="RP1" runat="server">
                    <ItemTemplate>
                        <tr>
                            <td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td>
                            <td><%# Eval("username") %></td>
                            <td><%# showsj() %></td>
                            <td><%# intergral() %></td>
                            <td><%# Eval("tixianMsg") %></td>
                            <td><%# Eval("status").ToString() == "1" ? "已提现" : "申请提现" %></td>
                            <td><%# Eval("addtime", "{0:yyyy-MM-dd}") %></td>
                            <td><a href="tixianPromote.aspx?id=<%# Eval("pid") %>">修改密码</a>
                                <a href="../../InterBank/alipay/alipaytoPerson.aspx?action=status&amp;id=<%# Eval("pid") %>&amp;money=&amp;alipay=">支付宝转账</a></td>
                        </tr>
                    </ItemTemplate>
                </asp:Repeater>
            </table>
            <div id="paging" runat="server"></div>
        </asp:Panel>
        <asp:Panel ID="EditPwd" runat="server">
            <p><asp:Label ID="Label1" runat="server" Text="新密码：" /><asp:TextBox ID="TextBox1" runat="server" TextMode="Password" /></p>
            <p><asp:Label ID="Label2" runat="server" Text="确认密码：" /><asp:TextBox ID="TextBox2" runat="server" TextMode="Password" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox2" ControlToCompare="TextBox1" ErrorMessage="两次输入的密码不一致" /></p>
            <asp:Button ID="Button2" runat="server" Text="修改密码" OnClick="Button2_Click" />
        </asp:Panel>
        <pre><%= logTxt %></pre>
    </form>
</body>
</html>
