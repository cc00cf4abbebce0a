<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompanyRequest.aspx.cs" Inherits="BrivaNor.Hunter.CompanyRequest" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
</body>
</html>
