<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="BrivaNor.Company.Register.Register" MasterPageFile="~/MasterPage/Simple.Master" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>

<asp:Content ContentPlaceHolderID="Nav" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <script type="text/javascript" src="/js/register.js"></script>
    <h2>企业用户注册</h2>
    <table>
        <tr><td>登录账号：</td><td><asp:TextBox ID="t_Username" runat="server" onblur="check_username(this, 'company')" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_Username" ErrorMessage="请填写登录账号" Display="Dynamic" /></td></tr>
        <tr><td>Email：</td><td><asp:TextBox ID="T_Email" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator_Email" runat="server" ControlToValidate="T_Email" ErrorMessage="请填写email" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator_Email" runat="server" ControlToValidate="T_Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="email格式不正确" Display="Dynamic" /></td></tr>
        <tr><td>密码：</td><td><asp:TextBox ID="t_Pwd" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_Pwd" ErrorMessage="请填写密码" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="t_Pwd" ValidationExpression=".{6,20}" ErrorMessage="密码为6-20位" Display="Dynamic" /></td></tr>
        <tr><td>确认密码：</td><td><asp:TextBox ID="t_Pwd2" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="t_Pwd2" ErrorMessage="请再次填写密码" Display="Dynamic" />
            <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="t_Pwd2" ControlToCompare="t_Pwd" ErrorMessage="两次密码不一致" Display="Dynamic" /></td></tr>
        <tr><td>公司名称：</td><td><asp:TextBox ID="t_CompanyName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_CompanyName" ErrorMessage="请填写公司名称" Display="Dynamic" /></td></tr>
        <tr><td>联系人：</td><td><asp:TextBox ID="t_qylxr" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="t_qylxr" ErrorMessage="请填写联系人" Display="Dynamic" /></td></tr>
        <tr><td>联系人手机：</td><td><asp:TextBox ID="t_qylxmobile" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="t_qylxmobile" ErrorMessage="请填写联系人手机" Display="Dynamic" /></td></tr>
        <tr><td>营业执照：</td><td><input type="file" id="file_upload" onchange="uploadZhiZhao(this)" />
            <asp:TextBox ID="t_yyzz_msg" runat="server" ReadOnly="true" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="t_yyzz_msg" ErrorMessage="请首先上传营业执照" Display="Dynamic" /></td></tr>
        <tr><td>验证码：</td><td><asp:TextBox ID="ucode" runat="server" /><img src="/ascx/RndNumber.aspx" alt="验证码" onclick="this.src='/ascx/RndNumber.aspx?'+Math.random()" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="ucode" ErrorMessage="请填写验证码" Display="Dynamic" />
            <asp:Label ID="l_vcode" runat="server" /></td></tr>
    </table>
    <p><a href="RegistrationProtocol.aspx" target="_blank">注册协议</a></p>
    <asp:ImageButton ID="btn_register" runat="server" AlternateText="注册" OnClick="btn_register_Click" />
    <script type="text/javascript">
        function uploadZhiZhao(input) {
            var data = new FormData();
            data.append("file_upload", input.files[0]);
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "UploadZhiZhao.aspx");
            xhr.onload = function () {
                var r = xhr.responseText.split("|");
                if (r[0] == "1") document.getElementById("<%= t_yyzz_msg.ClientID %>").value = r[1]; else alert(r[1]);
            };
            xhr.send(data);
        }
    </script>
    <uc:HotPosts ID="HotPosts1" runat="server" />
</asp:Content>
