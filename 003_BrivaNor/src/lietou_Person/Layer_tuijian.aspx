<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Layer_tuijian.aspx.cs" Inherits="BrivaNor.lietou_Person.Layer_tuijian" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:DropDownList ID="tj_ddl" runat="server" />
    </form>
</body>
</html>
