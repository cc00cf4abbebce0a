<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Company_reg_Basemeans.aspx.cs" Inherits="BrivaNor.Company_reg_Basemeans" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Company/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:TextBox ID="TextBox2" runat="server" />
        <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="">请选择企业性质</asp:ListItem><asp:ListItem>国有企业</asp:ListItem><asp:ListItem>私营企业</asp:ListItem><asp:ListItem>外资企业</asp:ListItem><asp:ListItem>合资企业</asp:ListItem><asp:ListItem>事业单位</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="DropDownList2" runat="server" />
        <input id="workadd" runat="server" type="hidden" /><input name="workadds" type="hidden" value="请选择" />
        <asp:TextBox ID="TextBox4" runat="server" />
        <input id="File1" runat="server" type="file" />
        <asp:Label ID="Label1" runat="server" />
        <input id="mapkey_Text" runat="server" type="text" />
        <asp:TextBox ID="TextBox5" runat="server" />
        <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="">未填</asp:ListItem><asp:ListItem>50人以下</asp:ListItem><asp:ListItem>50-200人</asp:ListItem><asp:ListItem>200-500人</asp:ListItem><asp:ListItem>500人以上</asp:ListItem></asp:RadioButtonList>
        <input id="TextBox6" runat="server" type="text" />
        <asp:CheckBoxList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem>高薪</asp:ListItem><asp:ListItem>年终奖</asp:ListItem><asp:ListItem>公费旅游</asp:ListItem><asp:ListItem>公费培训</asp:ListItem><asp:ListItem>8小时工作</asp:ListItem><asp:ListItem>保险</asp:ListItem></asp:CheckBoxList>
        <asp:TextBox ID="TextBox7" runat="server" />
        <asp:TextBox ID="TextBox8" runat="server" />
        <asp:TextBox ID="TextBox9" runat="server" />
        <asp:TextBox ID="TextBox10" runat="server" />
        <asp:TextBox ID="TextBox11" runat="server" />
        <input id="yc_lxdh" runat="server" type="checkbox" />
        <asp:TextBox ID="TextBox12" runat="server" />
        <asp:TextBox ID="TextBox13" runat="server" />
        <input id="yc_email" runat="server" type="checkbox" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox13" ErrorMessage="请填写Email" Display="Dynamic" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox13" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不正确" Display="Dynamic" />
        <asp:TextBox ID="TextBox14" runat="server" />
        <asp:TextBox ID="TextBox15" runat="server" />
        <asp:TextBox ID="TextBox16" runat="server" />
        <asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
        <asp:Label ID="Label2" runat="server" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= s_from %>
    <%= s_name %>
    <%= s_ans %>
    <%= s_que %>
    <%= _Show1 %>
    <%= _Show2 %>
    <%= _mapkey %>
    </div>
</body>
</html>
