<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Hunter_Resume.aspx.cs" Inherits="BrivaNor.Admin_Hunter_Resume" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label_ID" runat="server" />
        <asp:DropDownList ID="DropDownList_Status" runat="server"><asp:ListItem Value="1">新简历</asp:ListItem><asp:ListItem Value="2">已经查看</asp:ListItem><asp:ListItem Value="3">通过审核</asp:ListItem><asp:ListItem Value="4">已经拒绝</asp:ListItem></asp:DropDownList>
        <asp:Label ID="Label_AddDate" runat="server" />
        <asp:Label ID="Label_UpdateDate" runat="server" />
        <asp:TextBox ID="TextBox_Name" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox_Name" ErrorMessage="*" />
        <asp:DropDownList ID="DropDownList_Sex" runat="server"><asp:ListItem Value="1">男</asp:ListItem><asp:ListItem Value="0">女</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="DropDownList_Marriage" runat="server"><asp:ListItem Value="1">未婚</asp:ListItem><asp:ListItem Value="2">已婚</asp:ListItem></asp:DropDownList>
        <asp:TextBox ID="TextBox_Birthday" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox_Birthday" ErrorMessage="*" />
        <asp:TextBox ID="TextBox_Hometown" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox_Hometown" ErrorMessage="*" />
        <asp:TextBox ID="TextBox_NowCity" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox_NowCity" ErrorMessage="*" />
        <asp:DropDownList ID="DropDownList_Degree_Level_ID" runat="server" />
        <asp:TextBox ID="TextBox_Specialty" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox_Specialty" ErrorMessage="*" />
        <asp:TextBox ID="TextBox_NowPost" runat="server" />
        <asp:DropDownList ID="DropDownList_WorkYear" runat="server" />
        <asp:TextBox ID="TextBox_DesireCity" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox_DesireCity" ErrorMessage="*" />
        <asp:DropDownList ID="DropDownList_Desire_Salary_Level_ID" runat="server" />
        <asp:DropDownList ID="DropDownList_DesirePost" runat="server" />
        <asp:TextBox ID="TextBox_DesirePostDescription" runat="server" />
        <asp:TextBox ID="TextBox_Tel" runat="server" />
        <asp:TextBox ID="TextBox_Mobile" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="TextBox_Mobile" ErrorMessage="*" />
        <asp:TextBox ID="TextBox_Email" runat="server" />
        <asp:TextBox ID="TextBox_GootAt" runat="server" />
        <asp:TextBox ID="TextBox_Resume" runat="server" />
        <asp:Button ID="Button_Save" runat="server" Text="保存" OnClick="Button_Save_Click" />
        <asp:Panel ID="Panel_message" runat="server">
            <asp:Label ID="Label_message" runat="server" />
        </asp:Panel>
    </form>
</body>
</html>
