<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_searchPerson.aspx.cs" Inherits="BrivaNor.Admin_Admin_searchPerson" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="Manage" runat="server">
            <asp:TextBox ID="searchText" runat="server" />
            <asp:Button ID="searchButton" runat="server" Text="搜索" OnClick="searchButton_Click" />
            <table id="list">
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("pname") %></td><td><%# Eval("realname") %></td><td><%# Eval("status") %></td><td><a href="Admin_searchPerson.aspx?Action=status&amp;sure=1&amp;pn=<%# Server.UrlEncode(Eval("pname").ToString()) %>">推荐</a> <a href="Admin_searchPerson.aspx?Action=dl&amp;pn=<%# Server.UrlEncode(Eval("pname").ToString()) %>">登录</a> <a href="Admin_searchPerson.aspx?Action=EditMessage&amp;id=<%# Eval("id") %>">资料</a> <a href="Admin_searchPerson.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <asp:Button ID="ungent_Yes" runat="server" Text="设为推荐" OnClick="ungent_Yes_Click" />
            <asp:Button ID="ungent_No" runat="server" Text="设为普通" OnClick="ungent_No_Click" />
            <asp:Button ID="smsSendAll" runat="server" Text="群发短信" OnClick="smsSendAll_Click" />
            <asp:Button ID="del_button" runat="server" Text="删除所选" OnClick="del_button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
        <asp:Panel ID="EditPwd" runat="server">
            <asp:Label ID="Label1" runat="server" />
            <asp:Label ID="Label2" runat="server" />
            <asp:Label ID="Label3" runat="server" />
            <asp:Label ID="Label4" runat="server" />
            <asp:TextBox ID="TextBox1" runat="server" />
            <asp:TextBox ID="TextBox2" runat="server" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox2" ControlToCompare="TextBox1" ErrorMessage="*" />
            <asp:Button ID="Button2" runat="server" Text="修改密码" OnClick="Button2_Click" />
        </asp:Panel>
        <asp:Panel ID="EditMessage" runat="server" Visible="false">
            <asp:TextBox ID="TextBox3" runat="server" />
            <asp:RadioButtonList ID="RadioButtonList3" runat="server" />
            <asp:TextBox ID="TextBox4" runat="server" />
            <asp:RadioButtonList ID="RadioButtonList1" runat="server" />
            <asp:TextBox ID="TextBox19" runat="server" />
            <asp:TextBox ID="TextBox20" runat="server" />
            <asp:TextBox ID="TextBox5" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox5" ErrorMessage="*" />
            <asp:TextBox ID="TextBox6" runat="server" />
            <asp:TextBox ID="TextBox7" runat="server" />
            <asp:TextBox ID="TextBox18" runat="server" />
            <asp:DropDownList ID="DropDownList1" runat="server" />
            <asp:DropDownList ID="DropDownList2" runat="server" />
            <asp:RadioButtonList ID="RadioButtonList2" runat="server" />
            <asp:TextBox ID="TextBox8_1" runat="server" />
            <asp:TextBox ID="TextBox9" runat="server" />
            <asp:TextBox ID="TextBox8" runat="server" />
            <asp:TextBox ID="TextBox10" runat="server" />
            <asp:TextBox ID="TextBox11" runat="server" />
            <asp:TextBox ID="TextBox9_1" runat="server" />
            <asp:TextBox ID="TextBox12" runat="server" />
            <asp:TextBox ID="TextBox13" runat="server" />
            <asp:TextBox ID="TextBox14" runat="server" />
            <asp:TextBox ID="TextBox15" runat="server" />
            <asp:TextBox ID="TextBox16" runat="server" />
            <asp:TextBox ID="TextBox17" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox17" ErrorMessage="*" />
            <asp:Button ID="Button1" runat="server" Text="修改资料" OnClick="Button1_Click" />
        </asp:Panel>
        <asp:Panel ID="mb" runat="server" Visible="false">
            <asp:RadioButtonList ID="mbRBL" runat="server" />
            <input id="shengao_txt" runat="server" type="text" />
        </asp:Panel>
    </form>
    <div>
    <%= pname %>
    </div>
</body>
</html>
