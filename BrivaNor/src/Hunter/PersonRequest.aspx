<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonRequest.aspx.cs" Inherits="BrivaNor.Hunter.PersonRequest" %>
<%@ Register Src="~/UC/Common/TopBar.ascx" TagPrefix="uc" TagName="TopBar" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Hunter/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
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
    <form id="form1" runat="server">
        <uc:TopBar ID="TopBar1" runat="server" />
        <uc:Nav ID="Nav" runat="server" />
        <uc:SubNav ID="SubNav" runat="server" />
        姓名 <asp:TextBox ID="TextBox_Name" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox_Name" ErrorMessage="必填" /><br />
        性别 <asp:RadioButtonList ID="RB_Sex" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">男</asp:ListItem><asp:ListItem Value="0">女</asp:ListItem></asp:RadioButtonList>
        婚姻状况 <uc:DropDownList ID="DDL_MarriageStatus" runat="server" />
        出生年月 <asp:TextBox ID="TextBox_Birthday" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox_Birthday" ErrorMessage="必填" /><br />
        籍贯 <asp:TextBox ID="TextBox_Hometown" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox_Hometown" ErrorMessage="必填" /><br />
        现居住地 <asp:TextBox ID="TextBox_NowCity" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox_NowCity" ErrorMessage="必填" /><br />
        学历 <uc:DropDownList ID="DDL_Edu" runat="server" />
        专业 <asp:TextBox ID="TextBox_Specialty" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox_Specialty" ErrorMessage="必填" /><br />
        目前职位 <asp:TextBox ID="TextBox_NowPost" runat="server" />
        工作年限 <uc:DropDownList ID="DDL_Exp" runat="server" />
        期望城市 <asp:TextBox ID="TextBox_DesireCity" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox_DesireCity" ErrorMessage="必填" /><br />
        目前薪资 <uc:DropDownList ID="DDL_Salary" runat="server" />
        期望职位 <uc:PopDivSelecter ID="DDL_DesirePost" runat="server" />
        期望职位描述 <asp:TextBox ID="TextBox_DesirePostDescription" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="TextBox_DesirePostDescription" ErrorMessage="必填" /><br />
        电话 <asp:TextBox ID="TextBox_Tel" runat="server" />
        手机 <asp:TextBox ID="TextBox_Mobile" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="TextBox_Mobile" ErrorMessage="必填" /><br />
        邮箱 <asp:TextBox ID="TextBox_Email" runat="server" />
        擅长 <asp:TextBox ID="TextBox_GootAt" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="TextBox_GootAt" ErrorMessage="必填" /><br />
        简历 <asp:TextBox ID="TextBox_Resume" runat="server" TextMode="MultiLine" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="TextBox_Resume" ErrorMessage="必填" /><br />
        <asp:ImageButton ID="btn_submit" runat="server" AlternateText="提交简历" OnClick="btn_submit_Click" />
        <asp:Panel ID="Panel_message" runat="server" Visible="false">
        <asp:Label ID="Label_message" runat="server" />
        </asp:Panel>
    </form>
</body>
</html>
