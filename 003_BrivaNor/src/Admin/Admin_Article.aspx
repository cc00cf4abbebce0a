<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Article.aspx.cs" Inherits="BrivaNor.Admin_Admin_Article" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="top_GG" runat="server" Visible="false">
            <textarea id="editor_GG" runat="server"></textarea>
            <asp:Button ID="top_GG_Button" runat="server" Text="top_GG_Button" OnClick="top_GG_Button_Click" />
        </asp:Panel>
        <asp:Panel ID="Add" runat="server" Visible="false">
            <asp:DropDownList ID="Add_DDL" runat="server" />
            <asp:DropDownList ID="ArticleFrom" runat="server" />
            <asp:DropDownList ID="TitleColor" runat="server" />
            <asp:TextBox ID="Add_Title" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="Add_Title" ErrorMessage="*" />
            <asp:TextBox ID="Add_User" runat="server" />
            <asp:TextBox ID="Add_laiyuan" runat="server" />
            <asp:TextBox ID="Add_Time" runat="server" />
            <textarea id="Article_Text" runat="server"></textarea>
            <asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" />
        </asp:Panel>
        <asp:Panel ID="Manage_Article" runat="server">
            <asp:DropDownList ID="DDL_Look" runat="server" />
            <asp:Button ID="Look_NewsType" runat="server" Text="Look_NewsType" OnClick="Look_NewsType_Click" />
            <asp:TextBox ID="SearchText" runat="server" />
            <asp:Button ID="Search_Button" runat="server" Text="Search_Button" OnClick="Search_Button_Click" />
            <asp:Repeater ID="Manage_News" runat="server">
                <ItemTemplate>
                </ItemTemplate>
            </asp:Repeater>
            <asp:Button ID="CRHTML_Button" runat="server" Text="CRHTML_Button" OnClick="CRHTML_Button_Click" />
            <asp:Button ID="DelNews_Button" runat="server" Text="DelNews_Button" OnClick="DelNews_Button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
    </form>
    <div>
    <%= _top %>
    <%= _marquee %>
    </div>
</body>
</html>
