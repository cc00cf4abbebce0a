<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="searchWillJob.aspx.cs" Inherits="BrivaNor.lietou_Person.searchWillJob" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="ascx/jianli_child_dh.ascx" TagPrefix="uc" TagName="jianli_child_dh" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:jianli_child_dh ID="jianli_child_dh" runat="server" />
    <form id="form1" runat="server" method="get" action="searchWillJob_res.aspx">
        <input type="hidden" name="button" value="search" />
        <p>关键字：<input type="text" name="keys" /> 全文搜索：<input type="text" name="quanwenKey" /> 公司名称：<input type="text" name="company" /></p>
        <script type="text/javascript" src="/js/popdivselecter.js"></script>
        <div class="uc_popdiv">行业：<a class="uc_popdiv_open" href="/Ajax/js_selecter_dic_items.aspx?t=1&amp;m=1&amp;r=1" title="行业" data-max="1" onclick="return PopDivSelecter_Open(this)">-不限-</a>
            <input type="hidden" id="Industry_hd_Value" name="Industry" /><input type="hidden" id="Industry_hd_Text" /></div>
        <div class="uc_popdiv">职位类别：<a class="uc_popdiv_open" href="/Ajax/js_selecter_dic_items.aspx?t=0&amp;m=0&amp;r=0" title="职位类别" data-max="3" onclick="return PopDivSelecter_Open(this)">-不限-</a>
            <input type="hidden" id="joblist_hd_Value" name="joblist" /><input type="hidden" id="joblist_hd_Text" name="joblists" /></div>
        <div class="uc_popdiv">工作地区：<a class="uc_popdiv_open" href="/Ajax/js_selecter_dic_items.aspx?t=2&amp;m=0&amp;r=0" title="工作地区" data-max="3" onclick="return PopDivSelecter_Open(this)">-不限-</a>
            <input type="hidden" id="icity_hd_Value" name="icity" /><input type="hidden" id="icity_hd_Text" name="icitys" /></div>
        <p>性别：<select name="sex"><option value="">不限</option><option value="1">男</option><option value="0">女</option></select> 专业：<input type="text" name="professions" /></p>
        <p>学历：<asp:DropDownList ID="xueli" runat="server"><asp:ListItem Value="">-不限-</asp:ListItem></asp:DropDownList> 工作经验：<asp:DropDownList ID="workyear" runat="server"><asp:ListItem Value="">-不限-</asp:ListItem></asp:DropDownList></p>
        <input type="submit" value="搜索" />
    </form>
</asp:Content>
