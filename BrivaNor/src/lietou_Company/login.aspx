<%@ Page Language="C#" MasterPageFile="~/MasterPage/LP.Master" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="BrivaNor.lietou_Company.login" %>
<asp:Content ContentPlaceHolderID="content" runat="server">
    <form id="loginForm" method="post" action="login.aspx?action=login">
        <p>登录名：<input type="text" name="user_login" /></p>
        <p>密码：<input type="password" name="user_pwd" /></p>
        <p><input type="checkbox" name="chk_remember_pwd" /> 记住密码</p>
        <input type="submit" value="登录" />
    </form>
    <p><a href="reg.aspx">注册</a> <a href="findpwd.aspx">找回密码</a></p>
    <script type="text/javascript">
        $("#loginForm").submit(function () { $.post(this.action, $(this).serialize(), function (d) { if (d.code == 0) location.reload(); else alert(d.msg); }, "json"); return false; });
    </script>
</asp:Content>
