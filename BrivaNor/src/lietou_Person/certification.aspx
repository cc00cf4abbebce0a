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
        <script type="text/javascript" src="/js/popdivselecter.js"></script>
        <div class="uc_popdiv">工作地区：<a class="uc_popdiv_open" href="/Ajax/js_selecter_dic_items.aspx?t=2&amp;m=0&amp;r=1" title="工作地区" data-max="1" onclick="return PopDivSelecter_Open(this)"><%= string.IsNullOrEmpty(model.address) ? "-不限-" : model.address %></a>
            <input type="hidden" id="workadd_hd_Value" name="workadd" value="<%= model.addressID %>" /><input type="hidden" id="workadd_hd_Text" name="workadds" value="<%= model.address %>" /></div>
        <p>从业年限：<input type="text" name="modules" value="<%= model.workingTime %>" /></p>
        <div class="uc_popdiv">擅长行业：<a class="uc_popdiv_open" href="/Ajax/js_selecter_dic_items.aspx?t=1&amp;m=1&amp;r=0" title="擅长行业" data-max="3" onclick="return PopDivSelecter_Open(this)"><%= string.IsNullOrEmpty(model.TradeText) ? "-不限-" : model.TradeText %></a>
            <input type="hidden" id="TradeID_hd_Value" name="TradeID" value="<%= model.TradeID %>" /><input type="hidden" id="TradeID_hd_Text" name="TradeIDs" value="<%= model.TradeText %>" /></div>
        <div class="uc_popdiv">擅长职位：<a class="uc_popdiv_open" href="/Ajax/js_selecter_dic_items.aspx?t=0&amp;m=0&amp;r=0" title="擅长职位" data-max="3" onclick="return PopDivSelecter_Open(this)"><%= string.IsNullOrEmpty(model.JobText) ? "-不限-" : model.JobText %></a>
            <input type="hidden" id="position_hd_Value" name="position" value="<%= model.JobID %>" /><input type="hidden" id="position_hd_Text" name="positions" value="<%= model.JobText %>" /></div>
        <input type="submit" value="提交从业认证" />
    </form>
</asp:Content>
