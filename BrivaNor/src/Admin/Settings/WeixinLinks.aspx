<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WeixinLinks.aspx.cs" Inherits="BrivaNor.Admin.Settings.WeixinLinks" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>微信链接</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="编号">
                    <ItemTemplate><asp:Label ID="l_ID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="代码">
                    <ItemTemplate><asp:TextBox ID="TextBox_Code" runat="server" Text='<%# Eval("Code") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="名称">
                    <ItemTemplate><asp:TextBox ID="TextBox_Name" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="地址">
                    <ItemTemplate><asp:TextBox ID="TextBox_URL" runat="server" Text='<%# Eval("Url") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:LinkButton ID="LinkButton_Delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' Text="删除" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:Button ID="Button_Add" runat="server" Text="添加" OnClick="Button_Add_Click" />
        <asp:Button ID="Button_Save" runat="server" Text="保存" OnClick="Button_Save_Click" />
    </form>
</body>
</html>
