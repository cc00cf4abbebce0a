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
        <p>Name: <asp:TextBox ID="TextBox1" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="*" /></p>
        <p>Sex: <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></p>
        <p>Birthday: <asp:TextBox ID="birthday" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="birthday" ErrorMessage="*" /></p>
        <p>Graduation: <asp:TextBox ID="bytime" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="bytime" ErrorMessage="*" /></p>
        <p>Work place: <uc:PopDivSelecter ID="DDL_City" runat="server" /></p>
        <p>Huji: <asp:TextBox ID="TextBox3" runat="server" /></p>
        <p>Major: <asp:TextBox ID="TextBox4" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox4" ErrorMessage="*" /></p>
        <p>Degree: <asp:TextBox ID="xlText" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="xlText" ErrorMessage="*" /></p>
        <p>Salary: <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="0">面议</asp:ListItem><asp:ListItem Value="1000">1000</asp:ListItem><asp:ListItem Value="2000">2000</asp:ListItem><asp:ListItem Value="3000">3000</asp:ListItem><asp:ListItem Value="5000">5000</asp:ListItem></asp:DropDownList></p>
        <p>Post: <uc:PopDivSelecter ID="DDL_Post" runat="server" /></p>
        <p>Scores: <asp:TextBox ID="zycjText" runat="server" TextMode="MultiLine" /></p>
        <p>Practice: <asp:TextBox ID="sxqkText" runat="server" TextMode="MultiLine" /></p>
        <p>Certificates: <asp:TextBox ID="zsText" runat="server" TextMode="MultiLine" /></p>
        <p>Comment: <asp:TextBox ID="xypyText" runat="server" TextMode="MultiLine" /></p>
        <p>Tel: <asp:TextBox ID="TextBox5" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox5" ErrorMessage="*" /></p>
        <p>Email: <asp:Label ID="l_email" runat="server" /></p>
        <p>Address: <asp:TextBox ID="TextBox7" runat="server" /></p>
        <asp:LinkButton ID="btn_submit" runat="server" Text="Submit" OnClick="btn_submit_Click" />
    </form>
</body>
</html>
