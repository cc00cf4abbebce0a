<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UploadResume.aspx.cs" Inherits="BrivaNor.Hunter.UploadResume" %>
<%@ Register Src="~/UC/Common/TopBar.ascx" TagPrefix="uc" TagName="TopBar" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Hunter/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:TopBar ID="TopBar1" runat="server" />
        <uc:Nav ID="Nav" runat="server" />
        <uc:SubNav ID="SubNav" runat="server" />
        姓名 <asp:TextBox ID="TextBox_Name" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox_Name" ErrorMessage="必填" /><br />
        目前职位 <asp:TextBox ID="TextBox_NowPost" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox_NowPost" ErrorMessage="必填" /><br />
        电话 <asp:TextBox ID="TextBox_Tel" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox_Tel" ErrorMessage="必填" /><br />
        手机 <asp:TextBox ID="TextBox_Mobile" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox_Mobile" ErrorMessage="必填" /><br />
        邮箱 <asp:TextBox ID="TextBox_Email" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox_Email" ErrorMessage="必填" /><br />
        Word简历 <asp:FileUpload ID="FileUpload1" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="FileUpload1" ErrorMessage="请选择文件" /><br />
        <asp:ImageButton ID="btn_submit" runat="server" AlternateText="上传" OnClick="btn_submit_Click" />
        <asp:Panel ID="Panel_message" runat="server" Visible="false">
        <asp:Label ID="Label_message" runat="server" />
        </asp:Panel>
    </form>
</body>
</html>
