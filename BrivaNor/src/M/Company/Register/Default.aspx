<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Company.Register.Default" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div>用户名(邮箱) <asp:TextBox ID="t_Username" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_Username" ErrorMessage="请填写用户名" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="t_Username" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="email格式不正确" Display="Dynamic" /></div>
    <div>密码 <asp:TextBox ID="t_Pwd" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_Pwd" ErrorMessage="请填写密码" Display="Dynamic" /></div>
    <div>确认密码 <asp:TextBox ID="t_Pwd2" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="t_Pwd2" ErrorMessage="请再次填写密码" Display="Dynamic" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="t_Pwd2" ControlToCompare="t_Pwd" ErrorMessage="验证密码填写不正确" Display="Dynamic" /></div>
    <div>公司名称 <asp:TextBox ID="t_CompanyName" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="t_CompanyName" ErrorMessage="请填写公司名称" Display="Dynamic" /></div>
    <div>联系人 <asp:TextBox ID="t_qylxr" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_qylxr" ErrorMessage="请填写联系人" Display="Dynamic" /></div>
    <div>联系人手机 <asp:TextBox ID="t_qylxmobile" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="t_qylxmobile" ErrorMessage="请填写联系人手机" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="t_qylxmobile" ValidationExpression="1[3578]\d{9}" ErrorMessage="联系人手机号码格式不正确" Display="Dynamic" /></div>
    <div>营业执照 <input type="file" id="file_upload" onchange="uploadZhiZhao(this)" /> <asp:TextBox ID="t_yyzz_msg" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="t_yyzz_msg" ErrorMessage="请首先上传营业执照" Display="Dynamic" /></div>
    <div>验证码 <asp:TextBox ID="ucode" runat="server" /> <img src="/ascx/RndNumber.aspx" alt="" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="ucode" ErrorMessage="请填写验证码" Display="Dynamic" />
    <asp:Label ID="l_vcode" runat="server" /></div>
    <asp:Button ID="btn_register" runat="server" Text="注册" OnClick="btn_register_Click1" />
    <script type="text/javascript">
        function uploadZhiZhao(input) {
            var data = new FormData();
            data.append("file_upload", input.files[0]);
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "/company/register/UploadZhiZhao.aspx");
            xhr.onload = function () {
                var r = xhr.responseText.split("|");
                if (r[0] == "1") document.getElementById("<%= t_yyzz_msg.ClientID %>").value = r[1]; else alert(r[1]);
            };
            xhr.send(data);
        }
    </script>
</asp:Content>
