<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetPwd.aspx.cs" Inherits="BrivaNor.M.GetPwd" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <meta name="viewport" content="width=device-width, initial-scale=1" />
    <title>找回密码</title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="p_step1" runat="server">
            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                <ContentTemplate>
                    <asp:RadioButtonList ID="rb_usertype" runat="server" RepeatLayout="Flow">
                        <asp:ListItem Selected="True">个人</asp:ListItem>
                        <asp:ListItem>企业</asp:ListItem>
                        <asp:ListItem>院校</asp:ListItem>
                    </asp:RadioButtonList>
                    注册邮箱：<asp:TextBox ID="t_Username" runat="server" />
                    <asp:Button ID="btn_get_password" runat="server" Text="找回密码" OnClick="btn_get_password_click" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
                <ProgressTemplate>正在发送...</ProgressTemplate>
            </asp:UpdateProgress>
        </asp:Panel>
        <asp:Panel ID="p_step2_change_password_oneline" runat="server" Visible="false">
            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                <ContentTemplate>
                    新密码：<asp:TextBox ID="t_new_password" runat="server" TextMode="Password" />
                    再输一次：<asp:TextBox ID="t_new_password2" runat="server" TextMode="Password" />
                    <asp:Button ID="btn_change_password" runat="server" Text="修改密码" OnClick="btn_change_password_click" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgress2" runat="server" AssociatedUpdatePanelID="UpdatePanel2">
                <ProgressTemplate>正在修改...</ProgressTemplate>
            </asp:UpdateProgress>
        </asp:Panel>
        <asp:Panel ID="p_email_link_error" runat="server" Visible="false">找回密码链接无效或已过期</asp:Panel>
    </form>
</body>
</html>
