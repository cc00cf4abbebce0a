<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JobFair_Company.aspx.cs" Inherits="BrivaNor.Admin.JobFair_Company" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Button ID="Button2" runat="server" Text="Button2" OnClick="Button2_Click" />
        <div id="paging" runat="server"></div>
    </form>
</body>
</html>
