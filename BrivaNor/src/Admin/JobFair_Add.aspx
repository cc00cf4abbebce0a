<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JobFair_Add.aspx.cs" Inherits="BrivaNor.Admin.JobFair_Add" ValidateRequest="false" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        名称：<asp:TextBox ID="TextBox1" runat="server" />
        <asp:DropDownList ID="TitleColor" runat="server"><asp:ListItem Value="">默认</asp:ListItem><asp:ListItem Value="red">红色</asp:ListItem><asp:ListItem Value="blue">蓝色</asp:ListItem></asp:DropDownList>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="*" />
        内容：<textarea id="editor_GG" runat="server"></textarea>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="editor_GG" ErrorMessage="*" />
        顶部图片：<asp:FileUpload ID="FileUpload1" runat="server" />
        展位图：<asp:FileUpload ID="FileUpload2" runat="server" />
        邀请函：<asp:FileUpload ID="FileUpload3" runat="server" />
        开始日期：<asp:TextBox ID="start_time" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="start_time" ErrorMessage="*" />
        结束日期：<asp:TextBox ID="end_time" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="end_time" ErrorMessage="*" />
        举办时间：<asp:TextBox ID="time" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="time" ErrorMessage="*" />
        地址：<asp:TextBox ID="TextBox2" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox2" ErrorMessage="*" />
        乘车路线：<asp:TextBox ID="TextBox3" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox3" ErrorMessage="*" />
        <asp:Button ID="LookCode_Button" runat="server" Text="保存" OnClick="LookCode_Button_Click" />
    </form>
</body>
</html>
