<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Person_reg_Basemeans.aspx.cs" Inherits="BrivaNor.Person_reg_Basemeans" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Person/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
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
        姓名<asp:TextBox ID="TextBox1" runat="server" />
        <asp:RadioButtonList ID="RadioButtonList3" runat="server" RepeatLayout="Flow"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList>
        <input id="shengao_txt" runat="server" type="text" />
        <input id="TextBox3" runat="server" type="text" />
        <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatLayout="Flow"><asp:ListItem>在职</asp:ListItem><asp:ListItem>离职</asp:ListItem><asp:ListItem>应届毕业生</asp:ListItem></asp:RadioButtonList>
        <asp:TextBox ID="TextBox19" runat="server" />
        <asp:TextBox ID="TextBox20" runat="server" />
        <asp:TextBox ID="TextBox4" runat="server" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox4" ErrorMessage="*" Display="Dynamic" />
        <asp:TextBox ID="TextBox5" runat="server" />
        <asp:TextBox ID="TextBox6" runat="server" />
        <input id="File1" runat="server" type="file" />
        <asp:Label ID="Label2" runat="server" />
        <asp:TextBox ID="TextBox18" runat="server" />
        <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>初中</asp:ListItem><asp:ListItem>高中</asp:ListItem><asp:ListItem>中专</asp:ListItem><asp:ListItem>大专</asp:ListItem><asp:ListItem>本科</asp:ListItem><asp:ListItem>硕士</asp:ListItem><asp:ListItem>博士</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="DropDownList2" runat="server" />
        <asp:RadioButtonList ID="RadioButtonList2" runat="server" RepeatLayout="Flow"><asp:ListItem>一般</asp:ListItem><asp:ListItem>良好</asp:ListItem><asp:ListItem>熟练</asp:ListItem><asp:ListItem>精通</asp:ListItem></asp:RadioButtonList>
        <asp:TextBox ID="TextBox8" runat="server" />
        <asp:TextBox ID="TextBox9" runat="server" />
        <asp:TextBox ID="TextBox7" runat="server" />
        <asp:TextBox ID="TextBox10" runat="server" />
        <asp:TextBox ID="TextBox11" runat="server" />
        <asp:TextBox ID="TextBox2" runat="server" />
        <asp:TextBox ID="TextBox12" runat="server" />
        <asp:TextBox ID="TextBox13" runat="server" />
        <asp:TextBox ID="TextBox14" runat="server" />
        <asp:TextBox ID="TextBox15" runat="server" />
        <input id="yc_lxdh" runat="server" type="checkbox" />
        <asp:TextBox ID="TextBox16" runat="server" />
        <asp:TextBox ID="TextBox17" runat="server" />
        <input id="yc_email" runat="server" type="checkbox" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox17" ErrorMessage="*" Display="Dynamic" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox17" ErrorMessage="*" Display="Dynamic" />
        <asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
