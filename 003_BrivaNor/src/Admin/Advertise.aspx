<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Advertise.aspx.cs" Inherits="BrivaNor.Admin_Advertise" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="myform" runat="server" enctype="multipart/form-data">
        <asp:ListBox ID="Select1" runat="server" />
        <input id="ADName" runat="server" type="text" />
        <input id="Radio1" runat="server" type="radio" />
        <input id="Radio2" runat="server" type="radio" />
        <input id="Radio3" runat="server" type="radio" />
        <input id="Radio4" runat="server" type="radio" />
        <input id="Radio5" runat="server" type="radio" />
        <input id="Radio6" runat="server" type="radio" />
        <input id="ImgUrl" runat="server" type="text" />
        <asp:FileUpload ID="FileUpload1" runat="server" />
        <asp:Button ID="UpImgButton" runat="server" Text="UpImgButton" OnClick="UpImgButton_Click" />
        <input id="ImgWidth" runat="server" type="text" />
        <input id="ImgHeight" runat="server" type="text" />
        <input id="LinkUrl" runat="server" type="text" />
        <input id="LinkAlt" runat="server" type="text" />
        <asp:RadioButtonList ID="LinkTarget" runat="server" />
        <textarea id="ADIntro" runat="server"></textarea>
        <input id="FlashUrl" runat="server" type="text" />
        <asp:FileUpload ID="FileUpload_Flash" runat="server" />
        <asp:Button ID="UpFlashButton" runat="server" Text="UpFlashButton" OnClick="UpFlashButton_Click" />
        <input id="FlashWidth" runat="server" type="text" />
        <input id="FlashHeight" runat="server" type="text" />
        <asp:RadioButtonList ID="FlashWmode" runat="server" />
        <textarea id="ADText" runat="server"></textarea>
        <textarea id="ADCode" runat="server"></textarea>
        <textarea id="WebFileUrl" runat="server"></textarea>
        <input id="Priority" runat="server" type="text" />
        <input id="Views" runat="server" type="text" />
        <input id="Clicks" runat="server" type="text" />
        <input id="Passed" runat="server" type="checkbox" />
        <input id="Submit1" runat="server" type="submit" OnServerClick="Submit1_ServerClick" />
    </form>
</body>
</html>
