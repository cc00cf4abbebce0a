<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addJob.aspx.cs" Inherits="BrivaNor.lietou_Person.addJob" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="addJobForm" runat="server" action="addJob.aspx?button=start">
        <input type="hidden" name="SQLID" value="<%= invite.id %>" />
        <p>企业名称：<input type="text" name="hcomp_name" value="<%= invite.hunter_qyname %>" /> 备注：<input type="text" name="hcomp_alias" value="<%= invite.hunter_qyname_beizhu %>" /></p>
        <p>公司性质：<asp:DropDownList ID="DropDownList1" runat="server" Visible="false" /><select name="companyType"><% foreach (ListItem i in DropDownList1.Items) { %><option<%= i.Text == invite.CompanyTypeText ? " selected=\"selected\"" : "" %>><%= i.Text %></option><% } %></select></p>
        <p>公司规模：<asp:DropDownList ID="companyguimo" runat="server" Visible="false" /><select name="guimo"><% foreach (ListItem i in companyguimo.Items) { %><option<%= i.Text == invite.guimo ? " selected=\"selected\"" : "" %>><%= i.Text %></option><% } %></select></p>
        <script type="text/javascript" src="/js/popdivselecter.js"></script>
        <div class="uc_popdiv">行业：<a class="uc_popdiv_open" href="/Ajax/js_selecter_dic_items.aspx?t=1&amp;m=1&amp;r=1" title="行业" data-max="1" onclick="return PopDivSelecter_Open(this)"><%= string.IsNullOrEmpty(invite.TradeText) ? "-不限-" : invite.TradeText %></a>
            <input type="hidden" id="Industry_hd_Value" name="Industry" value="<%= invite.TradeID %>" /><input type="hidden" id="Industry_hd_Text" name="Industrys" value="<%= invite.TradeText %>" /></div>
        <p>公司介绍：<textarea name="hcomp_desc"><%= invite.desp %></textarea></p>
        <p>职位名称：<input type="text" name="hjob_title" value="<%= invite.jobtitle %>" /></p>
        <div class="uc_popdiv">职位类别：<a class="uc_popdiv_open" href="/Ajax/js_selecter_dic_items.aspx?t=0&amp;m=0&amp;r=1" title="职位类别" data-max="1" onclick="return PopDivSelecter_Open(this)"><%= string.IsNullOrEmpty(invite.zpzw) ? "-不限-" : invite.zpzw %></a>
            <input type="hidden" id="joblist_hd_Value" name="joblist" value="<%= invite.zpzwid %>" /><input type="hidden" id="joblist_hd_Text" name="joblists" value="<%= invite.zpzw %>" /></div>
        <div class="uc_popdiv">工作地区：<a class="uc_popdiv_open" href="/Ajax/js_selecter_dic_items.aspx?t=2&amp;m=0&amp;r=1" title="工作地区" data-max="1" onclick="return PopDivSelecter_Open(this)"><%= string.IsNullOrEmpty(invite.zpfrom) ? "-不限-" : invite.zpfrom %></a>
            <input type="hidden" id="icity_hd_Value" name="icity" value="<%= invite.zpfromid %>" /><input type="hidden" id="icity_hd_Text" name="icitys" value="<%= invite.zpfrom %>" /></div>
        <p>截止日期：<input type="text" name="hjob_closedate" value="<%= invite.overtime %>" /></p>
        <p>年薪（万）：<input type="text" name="hjob_salarylow" value="<%= (invite.jobMoney ?? "-").Split('-')[0] %>" /> - <input type="text" name="hjob_salaryhigh" value="<%= (invite.jobMoney ?? "-").Split('-')[1] %>" /></p>
        <p>福利待遇：<input type="text" name="xinzi_check" /> <input type="text" name="jiaotong" /> (<%= invite.fuli %>)</p>
        <p>年龄：<input type="text" name="detail_agelow" value="<%= invite.zpminyear %>" /> - <input type="text" name="detail_agehigh" value="<%= invite.zpmaxyear %>" /> 性别：<input type="text" name="detail_sex" value="<%= invite.zpsex %>" /> 工作年限：<input type="text" name="detail_workyears" value="<%= invite.gzyear %>" /></p>
        <p>学历：<asp:DropDownList ID="jobxl" runat="server" /></p>
        <p>外语语言：<asp:CheckBoxList ID="Language" runat="server" /></p>
        <p>职位描述：<textarea name="detail_duty"><%= invite.zwms %></textarea></p>
        <p>补充说明：<textarea name="detail_memo"><%= invite.bcsm %></textarea></p>
        <p><input type="checkbox" name="hjob_privacyreq" /> 隐藏企业名称</p>
        <input type="submit" value="保存" />
    </form>
</body>
</html>
