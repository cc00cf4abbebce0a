<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Advertise.aspx.cs" Inherits="BrivaNor.Admin_Advertise" ValidateRequest="false" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="myform" runat="server" enctype="multipart/form-data">
        版位：<asp:ListBox ID="Select1" runat="server" Rows="1" />
        名称：<input id="ADName" runat="server" type="text" />
        <label><input id="Radio1" runat="server" type="radio" name="ADType" checked="true" />图片</label>
        <label><input id="Radio2" runat="server" type="radio" name="ADType" />动画</label>
        <label><input id="Radio3" runat="server" type="radio" name="ADType" />文字</label>
        <label><input id="Radio4" runat="server" type="radio" name="ADType" />代码</label>
        <label><input id="Radio5" runat="server" type="radio" name="ADType" />页面</label>
        <input id="Radio6" runat="server" type="radio" name="ADType" visible="false" />
        图片地址：<input id="ImgUrl" runat="server" type="text" />
        <asp:FileUpload ID="FileUpload1" runat="server" />
        <asp:Button ID="UpImgButton" runat="server" Text="上传图片" OnClick="UpImgButton_Click" />
        宽：<input id="ImgWidth" runat="server" type="text" />
        高：<input id="ImgHeight" runat="server" type="text" />
        链接：<input id="LinkUrl" runat="server" type="text" />
        提示：<input id="LinkAlt" runat="server" type="text" />
        <asp:RadioButtonList ID="LinkTarget" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="_blank" Selected="True">新窗口</asp:ListItem><asp:ListItem Value="_self">原窗口</asp:ListItem></asp:RadioButtonList>
        <textarea id="ADIntro" runat="server"></textarea>
        动画地址：<input id="FlashUrl" runat="server" type="text" />
        <asp:FileUpload ID="FileUpload_Flash" runat="server" />
        <asp:Button ID="UpFlashButton" runat="server" Text="上传动画" OnClick="UpFlashButton_Click" />
        宽：<input id="FlashWidth" runat="server" type="text" />
        高：<input id="FlashHeight" runat="server" type="text" />
        <asp:RadioButtonList ID="FlashWmode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">不透明</asp:ListItem><asp:ListItem Value="1">透明</asp:ListItem></asp:RadioButtonList>
        <textarea id="ADText" runat="server"></textarea>
        <textarea id="ADCode" runat="server"></textarea>
        <textarea id="WebFileUrl" runat="server"></textarea>
        优先级：<input id="Priority" runat="server" type="text" />
        浏览数：<input id="Views" runat="server" type="text" />
        点击数：<input id="Clicks" runat="server" type="text" />
        <label><input id="Passed" runat="server" type="checkbox" />审核通过</label>
        <input id="Submit1" runat="server" type="submit" value="保存" OnServerClick="Submit1_ServerClick" />
    </form>
</body>
</html>
