<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="basic.aspx.cs" Inherits="BrivaNor.lietou_Company.basic" %>
<%@ Register Src="ascx/dh.ascx" TagPrefix="uc" TagName="dh" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:dh ID="dh_child" runat="server" />
    <form id="form1" runat="server" action="basic.aspx?action=save">
        <p>Type: <asp:DropDownList ID="CompanyType" runat="server" /></p>
        <p>City: <input type="text" name="icitys" value="<%= gs.address %>" /></p>
        <p>Legal person: <input type="text" name="title" value="<%= gs.faren %>" /></p>
        <p>Contact: <input type="text" name="hdLinkman" value="<%= gs.lxr %>" /></p>
        <p>Tel: <input type="text" name="hdTelQh" /> - <input type="text" name="hdTelZj" /> - <input type="text" name="hdTelFj" /> (<%= gs.zuoji %>)</p>
        <p>Mobile: <input type="text" name="hd_phone" value="<%= gs.phone %>" /></p>
        <p>Images: <input type="text" name="sfzImgInput" value="<%= gs.sfzImg %>" /> <input type="text" name="yyzzImgInput" value="<%= gs.yyzzImg %>" /> <input type="text" name="otherImgInput" value="<%= gs.otherImg %>" /></p>
        <p>Email: <input type="text" name="email" value="<%= gs.email %>" /></p>
        <input type="submit" value="Save" />
    </form>
</body>
</html>
