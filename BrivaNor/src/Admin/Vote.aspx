<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Vote.aspx.cs" Inherits="BrivaNor.Admin.Vote" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>投票管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="Vote.aspx">添加投票</a> | <a href="Vote.aspx?Action=Manage">管理投票</a></p>
        <asp:Panel ID="AddVote" runat="server">
            <p>投票标题：<asp:TextBox ID="TextBox1" runat="server" /></p>
            <p>投票选项（每行一项）：<asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="6" /></p>
            <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
            <asp:Label ID="Label1" runat="server" />
        </asp:Panel>
        <asp:Panel ID="ManageVote" runat="server" Visible="false">
            <table>
                <tr><th>编号</th><th>标题</th><th>选项</th><th>操作</th></tr>
                <asp:Repeater ID="RP1" runat="server">
                    <ItemTemplate>
                        <tr>
                            <td><%# Eval("id") %></td>
                            <td><%# Eval("vote_title") %></td>
                            <td><%# Eval("vote_content") %></td>
                            <td><a href="Vote.aspx?Action=Edit&amp;id=<%# Eval("id") %>">修改</a> <a href="Vote.aspx?Action=Del&amp;ID=<%# Eval("id") %>">删除</a></td>
                        </tr>
                    </ItemTemplate>
                </asp:Repeater>
            </table>
            <p>共 <asp:Label ID="LbRecord" runat="server" /> 条，每页 <asp:Label ID="LbPageRecord" runat="server" /> 条，第 <asp:Label ID="CurrentPage" runat="server" />/<asp:Label ID="TotalPage" runat="server" /> 页
            <asp:HyperLink ID="Linkhead" runat="server" Text="首页" /> <asp:HyperLink ID="LinkPrev" runat="server" Text="上一页" />
            <asp:HyperLink ID="LinkNext" runat="server" Text="下一页" /> <asp:HyperLink ID="LinkFoot" runat="server" Text="尾页" /></p>
        </asp:Panel>
    </form>
</body>
</html>
