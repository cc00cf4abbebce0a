<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Profile.aspx.cs" Inherits="BrivaNor.School.Account.Profile" %>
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
        <p>院校名称：<asp:TextBox ID="t_SchoolName" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_SchoolName" ErrorMessage="*" /></p>
        <p>院校类型：<asp:DropDownList ID="ddl_SchoolType" runat="server">
            <asp:ListItem>综合类</asp:ListItem><asp:ListItem>理工类</asp:ListItem><asp:ListItem>师范类</asp:ListItem><asp:ListItem>职业技术类</asp:ListItem><asp:ListItem>其他</asp:ListItem>
        </asp:DropDownList></p>
        <p>院校规模：<asp:DropDownList ID="ddl_SchoolSize" runat="server">
            <asp:ListItem>1000人以下</asp:ListItem><asp:ListItem>1000-5000人</asp:ListItem><asp:ListItem>5000-10000人</asp:ListItem><asp:ListItem>10000人以上</asp:ListItem>
        </asp:DropDownList></p>
        <p>成立日期：<asp:TextBox ID="t_StartDate" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_StartDate" ErrorMessage="*" /></p>
        <p>所在地区：<uc:PopDivSelecter ID="DDL_City" runat="server" /></p>
        <p>院校简介：<asp:TextBox ID="t_desp" runat="server" TextMode="MultiLine" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_desp" ErrorMessage="*" /></p>
        <p>联系人：<asp:TextBox ID="t_contact_person" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="t_contact_person" ErrorMessage="*" /></p>
        <p>联系电话：<asp:TextBox ID="t_contact_tel" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="t_contact_tel" ErrorMessage="*" /></p>
        <p>地址：<asp:TextBox ID="t_address" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="t_address" ErrorMessage="*" /></p>
        <p>邮箱：<asp:Label ID="l_email" runat="server" /></p>
        <asp:LinkButton ID="btn_submit" runat="server" Text="保存" OnClick="btn_submit_Click" />
    </form>
</body>
</html>
