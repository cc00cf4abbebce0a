<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="editbasic.aspx.cs" Inherits="BrivaNor.lietou_Person.editbasic" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="ascx/renzhen_dh.ascx" TagPrefix="uc" TagName="renzhen_dh" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:renzhen_dh ID="renzhen_dh" runat="server" />
    <form method="post" action="editbasic.aspx?action=edit">
        <p>Partner companies: <input type="text" name="uhc_companyname[]" value="<%= model.hezuoCompany %>" /></p>
        <p>Intro: <textarea name="h_desc"><%= model.jianjie %></textarea></p>
        <p><input type="checkbox" name="openhomepage" <%= model.isOpen == 1 ? "checked=\"checked\"" : "" %> /> open home page</p>
        <input type="submit" value="Save" />
    </form>
</asp:Content>
