<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Onezp.aspx.cs" Inherits="BrivaNor.Admin.Onezp" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>一折招聘管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <div id="LookDiv" runat="server">
            <p>职位：<asp:TextBox ID="zw" runat="server" /></p>
            <p>人数：<asp:TextBox ID="rs" runat="server" /></p>
            <p>要求：<asp:TextBox ID="yaoqiu" runat="server" TextMode="MultiLine" /></p>
            <p>联系人：<asp:TextBox ID="lxr" runat="server" /></p>
            <p>联系电话：<asp:TextBox ID="lxdh" runat="server" /></p>
            <p>公司名称：<asp:TextBox ID="gsmc" runat="server" /></p>
            <p>公司地址：<asp:TextBox ID="gsdz" runat="server" /></p>
            <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
        </div>
        <div id="ManageDiv" runat="server">
            <table>
                <tr><th></th><th>职位</th><th>公司</th><th>人数</th><th>联系人</th><th>电话</th><th>时间</th><th>操作</th></tr>
                <asp:Repeater ID="Manage_1zp" runat="server">
                    <ItemTemplate>
                        <tr>
                            <td><input type="checkbox" name="checkbox1" value="<%# Eval("id") %>" /></td>
                            <td><%# Eval("Zw") %></td>
                            <td><%# Eval("Company") %></td>
                            <td><%# Eval("PCount") %></td>
                            <td><%# Eval("Lxr") %></td>
                            <td><%# Eval("Mobile") %></td>
                            <td><%# Eval("addtime", "{0:yyyy-MM-dd}") %></td>
                            <td><a href="Onezp.aspx?Action=Edit&amp;id=<%# Eval("id") %>">修改</a> <a href="Onezp.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td>
                        </tr>
                    </ItemTemplate>
                </asp:Repeater>
            </table>
            <asp:Button ID="DelNews_Button" runat="server" Text="删除所选" OnClick="DelNews_Button_Click" />
            <div id="paging" runat="server"></div>
        </div>
    </form>
</body>
</html>
