<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../AddZone.aspx.cs" Inherits="BrivaNor.Admin_Advertise_AddZone" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="myform" runat="server">
        地区：<asp:DropDownList ID="ChannelID" runat="server" />
        <asp:Literal ID="LT1" runat="server" />
        名称：<input id="ZoneName" runat="server" type="text" />
        JS文件：<asp:TextBox ID="ZoneJSName" runat="server" />
        <textarea id="ZoneIntro" runat="server"></textarea>
        <label><input id="Radio1" runat="server" type="radio" name="ZoneType" checked="true" />矩形横幅</label>
        <label><input id="Radio2" runat="server" type="radio" name="ZoneType" />弹出窗口</label>
        <label><input id="Radio3" runat="server" type="radio" name="ZoneType" />随屏移动</label>
        <label><input id="Radio4" runat="server" type="radio" name="ZoneType" />固定位置</label>
        <label><input id="Radio5" runat="server" type="radio" name="ZoneType" />漂浮移动</label>
        <label><input id="Radio6" runat="server" type="radio" name="ZoneType" />代码</label>
        <input id="Radio7" runat="server" type="radio" name="Radio78" visible="false" />
        <input id="Radio8" runat="server" type="radio" name="Radio78" visible="false" />
        弹出方式：<select id="Select1" runat="server"><option value="1">前台弹出</option><option value="2">后台弹出</option></select>
        左：<input id="Pop_Left" runat="server" type="text" />
        上：<input id="Pop_Top" runat="server" type="text" />
        左：<input id="Move_Left" runat="server" type="text" />
        上：<input id="Move_Top" runat="server" type="text" />
        速度：<input id="Move_Delta" runat="server" type="text" />
        左：<input id="Fixed_Left" runat="server" type="text" />
        上：<input id="Fixed_Top" runat="server" type="text" />
        漂浮方式：<select id="Select2" runat="server"><option value="1">来回漂浮</option><option value="2">上下漂浮</option></select>
        左：<input id="Float_Left" runat="server" type="text" />
        上：<input id="Float_Top" runat="server" type="text" />
        <label><input id="Radio9" runat="server" type="radio" name="SizeType" />常用尺寸</label>
        <select id="ZoneSize" runat="server"><option>760x90</option><option>468x60</option><option>250x250</option><option>120x600</option></select>
        <label><input id="Radio10" runat="server" type="radio" name="SizeType" checked="true" />自定义</label>
        宽：<input id="ZoneWidth" runat="server" type="text" />
        高：<input id="ZoneHeight" runat="server" type="text" />
        显示方式：<asp:RadioButtonList ID="ShowType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">随机</asp:ListItem><asp:ListItem Value="2">优先</asp:ListItem><asp:ListItem Value="3">循环</asp:ListItem></asp:RadioButtonList>
        <label><input id="Active" runat="server" type="checkbox" checked="true" />启用</label>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
    </form>
</body>
</html>
