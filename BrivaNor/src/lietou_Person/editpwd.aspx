<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="editpwd.aspx.cs" Inherits="BrivaNor.lietou_Person.editpwd" MasterPageFile="~/lietou_Person/Site1.Master" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <form id="form1" runat="server">
        <p>原密码：<input type="password" name="oldpwd" /></p>
        <p>新密码：<input type="password" name="user_pwd" /></p>
        <p>确认新密码：<input type="password" name="ok_new_password" /></p>
        <asp:Button ID="editPwdButton" runat="server" Text="修改密码" OnClick="editPwdButton_Click" />
    </form>
    <form method="post" action="editpwd.aspx?action=edit_email">
        <p>密码：<input type="password" name="user_pwd" /> 新邮箱：<input type="text" name="newemail" value="<%= model.email %>" /> 验证码：<input type="text" name="verifycode" /> <img src="/ascx/RndNumber.aspx" alt="" /></p>
        <input type="submit" value="修改邮箱" />
    </form>
    <form method="post" action="editpwd.aspx?action=sendyzm">新手机号：<input type="text" name="newtel" /> <input type="submit" value="发送验证码" /></form>
    <form method="post" action="editpwd.aspx?action=editphone">
        <p>密码：<input type="password" name="pwd" /> 新手机号：<input type="text" name="newtel" value="<%= model.phone %>" /> 手机验证码：<input type="text" name="verifyCode" /></p>
        <input type="submit" value="修改手机" />
    </form>
</asp:Content>
