<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="editpwd.aspx.cs" Inherits="BrivaNor.lietou_Person.editpwd" MasterPageFile="~/lietou_Person/Site1.Master" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <form id="form1" runat="server">
        <p>Old: <input type="password" name="oldpwd" /></p>
        <p>New: <input type="password" name="user_pwd" /></p>
        <p>Again: <input type="password" name="ok_new_password" /></p>
        <asp:Button ID="editPwdButton" runat="server" Text="Save" OnClick="editPwdButton_Click" />
    </form>
    <form method="post" action="editpwd.aspx?action=edit_email">
        <p>Password: <input type="password" name="user_pwd" /> Email: <input type="text" name="newemail" value="<%= model.email %>" /> Code: <input type="text" name="verifycode" /> <img src="/ascx/RndNumber.aspx" alt="" /></p>
        <input type="submit" value="edit_email" />
    </form>
    <form method="post" action="editpwd.aspx?action=sendyzm"><input type="text" name="newtel" /> <input type="submit" value="sendyzm" /></form>
    <form method="post" action="editpwd.aspx?action=editphone">
        <p>Password: <input type="password" name="pwd" /> Mobile: <input type="text" name="newtel" value="<%= model.phone %>" /> Code: <input type="text" name="verifyCode" /></p>
        <input type="submit" value="editphone" />
    </form>
</asp:Content>
