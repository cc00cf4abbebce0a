<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FriendLink.aspx.cs" Inherits="BrivaNor.About.FrientLinks" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>申请友情链接 - <asp:Literal ID="Literal1" runat="server" /></h1>
        本站地址 <asp:Literal ID="Literal2" runat="server" /><br />
        网站名称 <asp:TextBox ID="SiteName" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="SiteName" ErrorMessage="请填写网站名称" /><br />
        网站地址 <asp:TextBox ID="SiteUrl" runat="server" Text="http://" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="SiteUrl" ValidationExpression="http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&amp;=]*)?" ErrorMessage="网站地址格式不正确" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="SiteUrl" ErrorMessage="请填写网站地址" /><br />
        链接类型 <asp:RadioButtonList ID="RadioButtonList2" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="文字" Selected="True">文字</asp:ListItem><asp:ListItem Value="图片">图片</asp:ListItem></asp:RadioButtonList><br />
        LOGO地址 <asp:TextBox ID="SiteLogo" runat="server" /><br />
        站长 <asp:TextBox ID="SiteAdmin" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="SiteAdmin" ErrorMessage="请填写站长姓名" /><br />
        邮箱 <asp:TextBox ID="SiteEmail" runat="server" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="SiteEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不正确" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="SiteEmail" ErrorMessage="请填写邮箱" /><br />
        网站简介 <asp:TextBox ID="SiteIntro" runat="server" TextMode="MultiLine" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="SiteIntro" ErrorMessage="请填写网站简介" /><br />
        分站 <asp:DropDownList ID="Host_DDL" runat="server" /><br />
        验证码 <asp:TextBox ID="yzmText" runat="server" /> <img src="/ascx/RndNumber.aspx" alt="验证码" /><br />
        <asp:Panel ID="Panel1" runat="server" Visible="false">
        审核 <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">未审核</asp:ListItem><asp:ListItem Value="1">已审核</asp:ListItem></asp:RadioButtonList>
        排序 <input id="order_Text" runat="server" type="text" value="0" />
        标题颜色 <asp:DropDownList ID="TitleColor" runat="server"><asp:ListItem Value="">默认</asp:ListItem><asp:ListItem Value="red">红色</asp:ListItem><asp:ListItem Value="blue">蓝色</asp:ListItem></asp:DropDownList>
        </asp:Panel>
        <asp:Button ID="Button1" runat="server" Text="提交申请" OnClick="Button1_Click" />
    </form>
</body>
</html>
