<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetPwd.aspx.cs" Inherits="BrivaNor.M.GetPwd" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="p_step1" runat="server">
        </asp:Panel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:RadioButtonList ID="rb_usertype" runat="server" />
        <asp:TextBox ID="t_Username" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate>
            </ProgressTemplate>
        </asp:UpdateProgress>
        <asp:Button ID="btn_get_password" runat="server" Text="btn_get_password" OnClick="btn_get_password_click" />
        <asp:Panel ID="p_step2_change_password_oneline" runat="server">
        </asp:Panel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:TextBox ID="t_new_password" runat="server" />
        <asp:TextBox ID="t_new_password2" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress2" runat="server">
            <ProgressTemplate>
            </ProgressTemplate>
        </asp:UpdateProgress>
        <asp:Button ID="btn_change_password" runat="server" Text="btn_change_password" OnClick="btn_change_password_click" />
        <asp:Panel ID="p_email_link_error" runat="server">
        </asp:Panel>
    </form>
</body>
</html>
