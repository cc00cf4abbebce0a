<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="registersuccessfully.aspx.cs" Inherits="BrivaNor.School.Account.RegisterSuccessfully" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <p>OK. <a href="Profile.aspx">Profile</a> <a href="Default.aspx">Default</a></p>
</body>
</html>
