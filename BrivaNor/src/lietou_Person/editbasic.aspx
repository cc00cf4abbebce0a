<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="editbasic.aspx.cs" Inherits="BrivaNor.lietou_Person.editbasic" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="ascx/renzhen_dh.ascx" TagPrefix="uc" TagName="renzhen_dh" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:renzhen_dh ID="renzhen_dh" runat="server" />
    <form method="post" action="editbasic.aspx?action=edit">
        <p>合作企业：<input type="text" name="uhc_companyname[]" value="<%= model.hezuoCompany %>" /></p>
        <p>个人简介：<textarea name="h_desc"><%= model.jianjie %></textarea></p>
        <p><input type="checkbox" name="openhomepage" <%= model.isOpen == 1 ? "checked=\"checked\"" : "" %> /> 公开个人主页</p>
        <input type="submit" value="保存" />
    </form>
</asp:Content>
