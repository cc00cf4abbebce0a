<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddStudent.aspx.cs" Inherits="BrivaNor.School.Account.AddStudent" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Src="LeftMenu.ascx" TagPrefix="uc" TagName="LeftMenu" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <uc:Nav ID="Nav2" runat="server" CurrentNavItem="School" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
    <form id="form1" runat="server">
        <uc:LeftMenu ID="LeftMenu1" runat="server" />
        <p>姓名：<asp:TextBox ID="TextBox1" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="*" /></p>
        <p>性别：<asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></p>
        <p>出生日期：<asp:TextBox ID="birthday" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="birthday" ErrorMessage="*" /></p>
        <p>毕业时间：<asp:TextBox ID="bytime" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="bytime" ErrorMessage="*" /></p>
        <p>期望地点：<uc:PopDivSelecter ID="DDL_City" runat="server" /></p>
        <p>户籍：<asp:TextBox ID="TextBox3" runat="server" /></p>
        <p>专业：<asp:TextBox ID="TextBox4" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox4" ErrorMessage="*" /></p>
        <p>学历：<asp:TextBox ID="xlText" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="xlText" ErrorMessage="*" /></p>
        <p>期望月薪：<asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="0">面议</asp:ListItem><asp:ListItem Value="1000">1000</asp:ListItem><asp:ListItem Value="2000">2000</asp:ListItem><asp:ListItem Value="3000">3000</asp:ListItem><asp:ListItem Value="5000">5000</asp:ListItem></asp:DropDownList></p>
        <p>期望职位：<uc:PopDivSelecter ID="DDL_Post" runat="server" /></p>
        <p>专业成绩：<asp:TextBox ID="zycjText" runat="server" TextMode="MultiLine" /></p>
        <p>实习情况：<asp:TextBox ID="sxqkText" runat="server" TextMode="MultiLine" /></p>
        <p>所获证书：<asp:TextBox ID="zsText" runat="server" TextMode="MultiLine" /></p>
        <p>学校评语：<asp:TextBox ID="xypyText" runat="server" TextMode="MultiLine" /></p>
        <p>联系电话：<asp:TextBox ID="TextBox5" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox5" ErrorMessage="*" /></p>
        <p>邮箱：<asp:Label ID="l_email" runat="server" /></p>
        <p>地址：<asp:TextBox ID="TextBox7" runat="server" /></p>
        <asp:LinkButton ID="btn_submit" runat="server" Text="提交" OnClick="btn_submit_Click" />
    </form>
</body>
</html>
