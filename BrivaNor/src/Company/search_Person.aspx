<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../search_Personzl.aspx.cs" Inherits="BrivaNor.Company_search_Person" %>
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
        <h2>搜索人才</h2>
        <p>按姓名：<asp:TextBox ID="TextBox1" runat="server" />
        <asp:Button ID="Button2" runat="server" Text="搜索" OnClick="Button2_Click" /></p>
        <p>职位类别：
        <asp:DropDownList ID="DropDownList1" runat="server" />
        求职类型：<asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem>不限</asp:ListItem><asp:ListItem Value="1">全职</asp:ListItem><asp:ListItem Value="2">兼职</asp:ListItem><asp:ListItem Value="3">实习</asp:ListItem></asp:DropDownList>
        学历：<asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem>不限</asp:ListItem><asp:ListItem>初中</asp:ListItem><asp:ListItem>高中</asp:ListItem><asp:ListItem>中专</asp:ListItem><asp:ListItem>大专</asp:ListItem><asp:ListItem>本科</asp:ListItem><asp:ListItem>硕士</asp:ListItem><asp:ListItem>博士</asp:ListItem></asp:DropDownList>
        更新时间：<asp:DropDownList ID="DropDownList4" runat="server"><asp:ListItem>近三天</asp:ListItem><asp:ListItem>近一周</asp:ListItem><asp:ListItem>近两周</asp:ListItem><asp:ListItem>近一月</asp:ListItem><asp:ListItem>近三月</asp:ListItem><asp:ListItem>近半年</asp:ListItem><asp:ListItem>近一年</asp:ListItem><asp:ListItem>近三年</asp:ListItem></asp:DropDownList>
        性别：<asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">不限</asp:ListItem><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList>
        年龄：<asp:TextBox ID="TextBox2" runat="server" />
        - <asp:TextBox ID="TextBox3" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="高级搜索" OnClick="Button1_Click" /></p>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
