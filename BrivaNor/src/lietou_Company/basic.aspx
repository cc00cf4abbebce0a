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
        <p>公司类型：<asp:DropDownList ID="CompanyType" runat="server" /></p>
        <p>城市：<input type="text" name="icitys" value="<%= gs.address %>" /></p>
        <p>法人：<input type="text" name="title" value="<%= gs.faren %>" /></p>
        <p>联系人：<input type="text" name="hdLinkman" value="<%= gs.lxr %>" /></p>
        <p>座机：<input type="text" name="hdTelQh" /> - <input type="text" name="hdTelZj" /> - <input type="text" name="hdTelFj" /> (<%= gs.zuoji %>)</p>
        <p>手机：<input type="text" name="hd_phone" value="<%= gs.phone %>" /></p>
        <p>身份证：<input type="text" name="sfzImgInput" value="<%= gs.sfzImg %>" /> 营业执照：<input type="text" name="yyzzImgInput" value="<%= gs.yyzzImg %>" /> 其他证件：<input type="text" name="otherImgInput" value="<%= gs.otherImg %>" /></p>
        <p>邮箱：<input type="text" name="email" value="<%= gs.email %>" /></p>
        <input type="submit" value="保存" />
    </form>
</body>
</html>
