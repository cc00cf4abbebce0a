<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="registrationprotocol.aspx.cs" Inherits="BrivaNor.School.Account.RegistrationProtocol" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <asp:Label ID="l_RegisterReadMe" runat="server" />
</body>
</html>
