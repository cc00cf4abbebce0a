<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="BrivaNor.wap.login" %>
<%@ Register Src="~/wap/PageTop.ascx" TagPrefix="uc" TagName="PageTop" %>
<%@ Register Src="~/wap/footer.ascx" TagPrefix="uc" TagName="footer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:PageTop ID="Top" runat="server" />
    <form id="form1" runat="server">
        <p>用户名：<input type="text" name="txt_Username" /></p>
        <p>密码：<input type="password" name="txt_Password" /></p>
        <input id="btn_Submit" runat="server" type="submit" value="登录" onserverclick="btn_Submit_ServerClick" />
        <asp:Label ID="Label1" runat="server" Visible="false" />
    </form>
    <uc:footer ID="footer" runat="server" />
</body>
</html>
