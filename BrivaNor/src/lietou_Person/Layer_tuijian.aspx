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
    <form method="post" action="Layer_tuijian.aspx?action=tj" onsubmit="var d=document.getElementById('tj_ddl');this.ddlID.value=d.value;this.ddlval.value=d.options[d.selectedIndex].text;">
        <input type="text" name="pageID" value="<%= HttpUtility.HtmlAttributeEncode(Request.QueryString["pageID"] ?? "") %>" /> <input type="text" name="pname" />
        <input type="hidden" name="ddlID" /> <input type="hidden" name="ddlval" /> <textarea name="message_context"></textarea>
        <input type="submit" value="推荐" />
    </form>
</body>
</html>
