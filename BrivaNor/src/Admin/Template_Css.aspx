<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Template_Css.aspx.cs" Inherits="BrivaNor.Admin.Template_Css" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>样式管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            <asp:DropDownList ID="DropDownList1" runat="server">
                <asp:ListItem Value="">请选择样式</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="LookCode_Button" runat="server" Text="查看" OnClick="LookCode_Button_Click" />
            <asp:Button ID="BackUp_Button" runat="server" Text="备份" OnClick="BackUp_Button_Click" />
            <asp:Button ID="Restore_Button" runat="server" Text="还原" OnClick="Restore_Button_Click" />
        </p>
        <p><asp:Literal ID="Literal1" runat="server" /></p>
        <asp:TextBox ID="Template_Text" runat="server" TextMode="MultiLine" Rows="20" Columns="100" />
        <p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></p>
    </form>
</body>
</html>
