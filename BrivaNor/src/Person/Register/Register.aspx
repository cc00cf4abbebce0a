<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="BrivaNor.Person.Register.Register" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/register.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:HotPosts ID="HotPosts1" runat="server" />
        <asp:TextBox ID="phone" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="phone" ErrorMessage="*" Display="Dynamic" />
        <asp:TextBox ID="t_Username" runat="server" onblur="check_username(this, 'person')" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_Username" ErrorMessage="*" Display="Dynamic" />
        <asp:TextBox ID="T_Email" runat="server" onblur="check_person_email(this)" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="T_Email" ErrorMessage="*" Display="Dynamic" />
        <asp:TextBox ID="t_Pwd" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_Pwd" ErrorMessage="*" Display="Dynamic" />
        <asp:TextBox ID="t_Pwd2" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="t_Pwd2" ErrorMessage="*" Display="Dynamic" />
        <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="t_Pwd2" ControlToCompare="t_Pwd" ErrorMessage="*" Display="Dynamic" />
        <asp:TextBox ID="ucode" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="ucode" ErrorMessage="*" Display="Dynamic" />
        <asp:Label ID="l_vcode" runat="server" />
    </form>
    <form method="post" action="Register.aspx?action=phoneReg" id="phoneReg" onsubmit="var x=new XMLHttpRequest();x.open('POST',this.action,false);x.setRequestHeader('Content-Type','application/x-www-form-urlencoded');x.send('username='+encodeURIComponent(this.username.value)+'&amp;pwd='+encodeURIComponent(this.pwd.value));if(JSON.parse(x.responseText).code==0){location.href='Profile.aspx';}return false;">
        <input type="hidden" name="username" value="<%= phone.Text %>" />
        <input type="hidden" name="pwd" value="<%= p %>" />
        <input type="submit" value="注册" />
    </form>
</body>
</html>
