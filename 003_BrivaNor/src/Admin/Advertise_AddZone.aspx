<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../AddZone.aspx.cs" Inherits="BrivaNor.Admin_Advertise_AddZone" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="myform" runat="server">
        <asp:DropDownList ID="ChannelID" runat="server" />
        <asp:Literal ID="LT1" runat="server" />
        <input id="ZoneName" runat="server" type="text" />
        <asp:TextBox ID="ZoneJSName" runat="server" />
        <textarea id="ZoneIntro" runat="server"></textarea>
        <input id="Radio1" runat="server" type="radio" />
        <input id="Radio2" runat="server" type="radio" />
        <input id="Radio3" runat="server" type="radio" />
        <input id="Radio4" runat="server" type="radio" />
        <input id="Radio5" runat="server" type="radio" />
        <input id="Radio6" runat="server" type="radio" />
        <input id="Radio7" runat="server" type="radio" />
        <input id="Radio8" runat="server" type="radio" />
        <select id="Select1" runat="server"></select>
        <input id="Pop_Left" runat="server" type="text" />
        <input id="Pop_Top" runat="server" type="text" />
        <input id="Move_Left" runat="server" type="text" />
        <input id="Move_Top" runat="server" type="text" />
        <input id="Move_Delta" runat="server" type="text" />
        <input id="Fixed_Left" runat="server" type="text" />
        <input id="Fixed_Top" runat="server" type="text" />
        <select id="Select2" runat="server"></select>
        <input id="Float_Left" runat="server" type="text" />
        <input id="Float_Top" runat="server" type="text" />
        <input id="Radio9" runat="server" type="radio" />
        <select id="ZoneSize" runat="server"></select>
        <input id="Radio10" runat="server" type="radio" />
        <input id="ZoneWidth" runat="server" type="text" />
        <input id="ZoneHeight" runat="server" type="text" />
        <asp:RadioButtonList ID="ShowType" runat="server" />
        <input id="Active" runat="server" type="checkbox" />
        <asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" />
    </form>
</body>
</html>
