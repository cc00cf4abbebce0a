<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Team.aspx.cs" Inherits="BrivaNor.Admin.Company.Team" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>用户组</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="Add" runat="server" Visible="false">
            名称：<asp:TextBox ID="TeamName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TeamName" ErrorMessage="*" />
            <asp:RadioButtonList ID="RBL_famous" runat="server"><asp:ListItem Selected="True">普通</asp:ListItem><asp:ListItem>知企</asp:ListItem></asp:RadioButtonList>
            <asp:RadioButtonList ID="RadioButtonList1" runat="server"><asp:ListItem Selected="True">普通会员</asp:ListItem><asp:ListItem>包月会员</asp:ListItem><asp:ListItem>包季会员</asp:ListItem><asp:ListItem>包年会员</asp:ListItem><asp:ListItem>图招会员</asp:ListItem></asp:RadioButtonList>
            费用：<asp:TextBox ID="Up_Money" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="Up_Money" ErrorMessage="*" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="Up_Money" ValidationExpression="\d+" ErrorMessage="请填写数字" />
            天数：<asp:TextBox ID="Up_Time" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="Up_Time" ErrorMessage="*" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="Up_Time" ValidationExpression="\d+" ErrorMessage="请填写数字" />
            查看联系方式：<asp:TextBox ID="Look_lxfs" runat="server" />
            <asp:DropDownList ID="dayoran" runat="server"><asp:ListItem>天内</asp:ListItem><asp:ListItem>份内</asp:ListItem></asp:DropDownList>
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="Look_lxfs" ValidationExpression="\d*" ErrorMessage="请填写数字" />
            职位数：<asp:TextBox ID="zpCount" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="zpCount" ValidationExpression="\d+" ErrorMessage="请填写数字" />
            <label><input id="song_tj" runat="server" type="checkbox" value="1" />送推荐</label>
            <label><input id="song_tz" runat="server" type="checkbox" value="1" />送图招</label>
            <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
        </asp:Panel>
        <asp:Panel ID="Manage" runat="server">
            <div id="jbfw_div" runat="server" visible="false">还没有“普通服务”用户组，请先添加。</div>
            <p><a href="Team.aspx?Action=Add">添加用户组</a></p>
            <table id="teams">
            <asp:Repeater ID="Manage_Team" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("id") %></td><td><%# Eval("team_name") %></td><td><%# Eval("team_famous") %></td><td><%# Eval("team_pic") %></td><td><%# Eval("up_money") %></td><td><%# Eval("up_time") %></td><td><%# Eval("zpcount") %></td><td><a href="Team.aspx?Action=Edit&amp;id=<%# Eval("id") %>">修改</a> <a href="Team.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <div id="paging" runat="server"></div>
        </asp:Panel>
    </form>
</body>
</html>
