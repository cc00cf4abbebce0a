<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="certification.aspx.cs" Inherits="BrivaNor.lietou_Person.certification" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="ascx/renzhen_dh.ascx" TagPrefix="uc" TagName="renzhen_dh" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:renzhen_dh ID="renzhen_dh" runat="server" />
    <p>sure: <%= model.sure %> company: <%= model.Company %> <%= UI.Phone %></p>
    <form method="post" action="certification.aspx?action=searchCompany"><input type="text" name="name" /> <input type="submit" value="searchCompany" /></form>
    <form method="post" action="certification.aspx?action=editsfz">
        <p>Name: <input type="text" name="user_name" value="<%= model.UserName %>" /> Sex: <input type="text" name="sex" value="<%= model.sex %>" /></p>
        <p>ID photo: <input type="text" name="handheld_ID_photo" value="<%= model.sfzImg %>" /> Photo: <input type="text" name="h_photo" value="<%= model.headimg %>" /></p>
        <input type="submit" value="editsfz" />
    </form>
    <form method="post" action="certification.aspx?action=edit_Company">
        <p>Firm: <input type="text" name="hcompName" value="<%= model.Company %>" /> Title: <input type="text" name="currentTitle" value="<%= model.currentTitle %>" /></p>
        <p>Mail: <input type="text" name="mail" value="<%= model.email %>" /> Image: <input type="text" name="gsimgInput" value="<%= model.CompanyImg %>" /></p>
        <input type="submit" value="edit_Company" />
    </form>
    <form method="post" action="certification.aspx?action=edit_congye">
        <p>City: <input type="text" name="workadd" value="<%= model.addressID %>" /> <input type="text" name="workadds" value="<%= model.address %>" /> Years: <input type="text" name="modules" value="<%= model.workingTime %>" /></p>
        <p>Trade: <input type="text" name="TradeID" value="<%= model.TradeID %>" /> <input type="text" name="TradeIDs" value="<%= model.TradeText %>" /></p>
        <p>Job: <input type="text" name="position" value="<%= model.JobID %>" /> <input type="text" name="positions" value="<%= model.JobText %>" /></p>
        <input type="submit" value="edit_congye" />
    </form>
</asp:Content>
