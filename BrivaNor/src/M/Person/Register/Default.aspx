<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Person.Register.Default" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div>用户名 <asp:TextBox ID="t_Username" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_Username" ErrorMessage="请填写用户名" Display="Dynamic" /></div>
    <div>邮箱 <asp:TextBox ID="T_Email" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="T_Email" ErrorMessage="请填写邮箱" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="T_Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不正确" Display="Dynamic" /></div>
    <div>密码 <asp:TextBox ID="t_Pwd" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_Pwd" ErrorMessage="请填写密码" Display="Dynamic" /></div>
    <div>确认密码 <asp:TextBox ID="t_Pwd2" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="t_Pwd2" ErrorMessage="请再次填写密码" Display="Dynamic" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="t_Pwd2" ControlToCompare="t_Pwd" ErrorMessage="两次密码不一致" Display="Dynamic" /></div>
    <div>验证码 <asp:TextBox ID="ucode" runat="server" /> <img src="/ascx/RndNumber.aspx" alt="" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="ucode" ErrorMessage="请填写验证码" Display="Dynamic" />
    <asp:Label ID="l_vcode" runat="server" /></div>
    <asp:Button ID="btn_register" runat="server" Text="注册" OnClick="btn_register_Click1" />
</asp:Content>
