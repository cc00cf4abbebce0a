<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Advertise_PreviewZone.aspx.cs" Inherits="BrivaNor.Admin_Advertise_PreviewZone" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
    <div>
    <%= ZoneJsName %>
    <%= ZoneJsUrl %>
    </div>
</body>
</html>
