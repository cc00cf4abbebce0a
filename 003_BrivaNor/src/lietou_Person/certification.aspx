<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="certification.aspx.cs" Inherits="BrivaNor.lietou_Person.certification" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="ascx/renzhen_dh.ascx" TagPrefix="uc" TagName="renzhen_dh" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:renzhen_dh ID="renzhen_dh" runat="server" />
    <p>审核状态：<%= model.sure %> 所在公司：<%= model.Company %> <%= UI.Phone %></p>
    <form method="post" action="certification.aspx?action=searchCompany">猎头公司名称：<input type="text" name="name" /> <input type="submit" value="查找公司" /></form>
    <form method="post" action="certification.aspx?action=editsfz">
        <p>姓名：<input type="text" name="user_name" value="<%= model.UserName %>" /> 性别：<input type="text" name="sex" value="<%= model.sex %>" /></p>
        <p>手持身份证照片：<input type="text" name="handheld_ID_photo" value="<%= model.sfzImg %>" /> 头像：<input type="text" name="h_photo" value="<%= model.headimg %>" /></p>
        <input type="submit" value="提交身份认证" />
    </form>
    <form method="post" action="certification.aspx?action=edit_Company">
        <p>所在公司：<input type="text" name="hcompName" value="<%= model.Company %>" /> 当前职位：<input type="text" name="currentTitle" value="<%= model.currentTitle %>" /></p>
        <p>邮箱：<input type="text" name="mail" value="<%= model.email %>" /> 公司认证图片：<input type="text" name="gsimgInput" value="<%= model.CompanyImg %>" /></p>
        <input type="submit" value="提交公司认证" />
    </form>
    <form method="post" action="certification.aspx?action=edit_congye">
        <p>工作地区：<input type="text" name="workadd" value="<%= model.addressID %>" /> <input type="text" name="workadds" value="<%= model.address %>" /> 从业年限：<input type="text" name="modules" value="<%= model.workingTime %>" /></p>
        <p>擅长行业：<input type="text" name="TradeID" value="<%= model.TradeID %>" /> <input type="text" name="TradeIDs" value="<%= model.TradeText %>" /></p>
        <p>擅长职位：<input type="text" name="position" value="<%= model.JobID %>" /> <input type="text" name="positions" value="<%= model.JobText %>" /></p>
        <input type="submit" value="提交从业认证" />
    </form>
</asp:Content>
