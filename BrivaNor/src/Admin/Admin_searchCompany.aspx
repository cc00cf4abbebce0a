<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Admin_searchCompany.aspx.cs" Inherits="BrivaNor.Admin_Admin_searchCompany" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="manage" runat="server">
            <asp:TextBox ID="searchText" runat="server" />
            <asp:Button ID="searchButton" runat="server" Text="搜索" OnClick="searchButton_Click" />
            <table id="list">
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("pname") %></td><td><%# Server.HtmlEncode(Eval("qyname").ToString()) %></td><td><%# Eval("isPast") %></td><td><a href="Admin_searchCompany.aspx?Action=isPast&amp;pname=<%# Eval("pname") %>">审核</a> <a href="Admin_searchCompany.aspx?Action=dl&amp;pn=<%# Server.UrlEncode(Eval("pname").ToString()) %>">登录</a> <a href="Admin_searchCompany.aspx?Action=EditPwd&amp;pname=<%# Eval("pname") %>">密码</a> <a href="Admin_searchCompany.aspx?Action=Addgold&amp;pname=<%# Eval("pname") %>">充值</a> <a href="Admin_searchCompany.aspx?Action=Team&amp;pname=<%# Eval("pname") %>">套餐</a> <a href="Admin_searchCompany.aspx?Action=EditMessage&amp;id=<%# Eval("id") %>">资料</a> <a href="Admin_searchCompany.aspx?Action=Del&amp;pn=<%# Eval("pname") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <asp:Button ID="isPast_Yes" runat="server" Text="审核通过" OnClick="isPast_Yes_Click" />
            <asp:Button ID="isPast_No" runat="server" Text="审核不通过" OnClick="isPast_No_Click" />
            <asp:Button ID="smsSendAll" runat="server" Text="群发短信" OnClick="smsSendAll_Click" />
            <asp:Button ID="del_Button" runat="server" Text="删除所选" OnClick="del_Button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
        <asp:Panel ID="zwCountPanel" runat="server" Visible="false">
            <asp:TextBox ID="zwCountText" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="zwCountText" ErrorMessage="*" />
            <asp:TextBox ID="SMSCount" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="SMSCount" ErrorMessage="*" />
            <asp:Button ID="zwCountButton" runat="server" Text="修改" OnClick="zwCountButton_Click" />
        </asp:Panel>
        <asp:Panel ID="Addgold" runat="server" Visible="false">
            <asp:TextBox ID="goldshow" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="goldshow" ErrorMessage="*" />
            <asp:TextBox ID="addgolddl" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="addgolddl" ErrorMessage="*" />
            <asp:Button ID="AddGold_Button" runat="server" Text="充值" OnClick="AddGold_Button_Click" />
            <asp:Button ID="Back_Button" runat="server" Text="返回" OnClick="Back_Button_Click" />
            <table>
            <asp:Repeater ID="addgoldList" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("qyname") %></td><td><%# Eval("Amount") %></td><td><%# Eval("goldshow") %></td><td><%# Eval("addgoldtime") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
        </asp:Panel>
        <asp:Panel ID="Team_Panel" runat="server" Visible="false">
            <asp:RadioButtonList ID="Team_DDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Team_DDL_SelectedIndexChanged" />
            <asp:TextBox ID="start_time" runat="server" />
            <asp:TextBox ID="end_time" runat="server" />
            <asp:Button ID="Team_Button" runat="server" Text="确认变更" OnClick="Team_Button_Click" />
            <asp:Button ID="Team_Button_Back" runat="server" Text="返回" />
        </asp:Panel>
        <asp:Panel ID="EditPwd" runat="server" Visible="false">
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
            <asp:DropDownList ID="ddl_color" runat="server"><asp:ListItem Value="">默认</asp:ListItem><asp:ListItem Value="red">红色</asp:ListItem><asp:ListItem Value="blue">蓝色</asp:ListItem></asp:DropDownList>
            <asp:TextBox ID="TextBox4" runat="server" />
            <asp:TextBox ID="TextBox5" runat="server" />
            <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>国有企业</asp:ListItem><asp:ListItem>外资企业</asp:ListItem><asp:ListItem>合资企业</asp:ListItem><asp:ListItem>股份制企业</asp:ListItem><asp:ListItem>上市公司</asp:ListItem><asp:ListItem>事业单位</asp:ListItem><asp:ListItem>民营企业</asp:ListItem><asp:ListItem>政府机关</asp:ListItem><asp:ListItem>社会团体</asp:ListItem><asp:ListItem>私营企业</asp:ListItem></asp:DropDownList>
            <asp:DropDownList ID="DropDownList2" runat="server" />
            <asp:DropDownList ID="DropDownList3" runat="server" />
            <asp:TextBox ID="TextBox6" runat="server" />
            <asp:TextBox ID="TextBox7" runat="server" />
            <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>20人以下</asp:ListItem><asp:ListItem>20-99人</asp:ListItem><asp:ListItem>100-499人</asp:ListItem><asp:ListItem>500人以上</asp:ListItem></asp:RadioButtonList>
            <asp:TextBox ID="TextBox8" runat="server" />
            <asp:TextBox ID="TextBox9" runat="server" />
            <asp:TextBox ID="TextBox10" runat="server" />
            <asp:TextBox ID="TextBox11" runat="server" />
            <asp:TextBox ID="TextBox12" runat="server" />
            <asp:TextBox ID="TextBox13" runat="server" />
            <asp:TextBox ID="TextBox14" runat="server" />
            <asp:TextBox ID="TextBox15" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox15" ErrorMessage="*" />
            <asp:TextBox ID="TextBox16" runat="server" />
            <asp:TextBox ID="TextBox17" runat="server" />
            <asp:TextBox ID="TextBox18" runat="server" />
            <asp:Button ID="EditMessageButton" runat="server" Text="修改资料" OnClick="EditMessageButton_Click" />
        </asp:Panel>
        <asp:Panel ID="mb" runat="server" Visible="false">
            <ul>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <li><%# Eval("Title") %> <a href="Admin_searchCompany.aspx?Action=mb&amp;id=<%# Request["id"] %>&amp;setskin=<%# Eval("SkinID") %>">使用</a></li>
                </ItemTemplate>
            </asp:Repeater>
            </ul>
        </asp:Panel>
    </form>
    <div>
    <%= usergold %>
    <%= qyname %>
    <%= pname %>
    <%= qyGold %>
    <%= isPast %>
    <%= piczp %>
    <%= famous %>
    <%= baotimetype %>
    </div>
</body>
</html>
