<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="lookJob_qt.aspx.cs" Inherits="BrivaNor.lietou_Person.lookJob_qt" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form2" runat="server">
        <asp:Repeater ID="tjCompany" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:DropDownList ID="ddlList" runat="server" />
    </form>
</body>
</html>
