<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SearchJobs.ascx.cs" Inherits="BrivaNor.PersonDH.UC.SearchJobs" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<div class="searchjobs">
职位类别 <uc:PopDivSelecter ID="DDL_JobTree" runat="server" />
行业 <uc:PopDivSelecter ID="DDL_TradeTree" runat="server" />
地区 <uc:PopDivSelecter ID="DDL_City" runat="server" />
薪资 <uc:DropDownList ID="DDL_Salary" runat="server" />
工作性质 <uc:DropDownList ID="DDL_JobType" runat="server" />
学历 <uc:DropDownList ID="DDL_Edu" runat="server" />
发布时间 <uc:DropDownList ID="DDL_PublishDate" runat="server" />
关键词 <input type="text" id="<%= ClientID %>_key" />
<a href="/persondh/latest.aspx" onclick="var q='',p={job:'<%= ClientID %>_DDL_JobTree_hd_Value',trade:'<%= ClientID %>_DDL_TradeTree_hd_Value',city:'<%= ClientID %>_DDL_City_hd_Value',salary:'<%= ClientID %>_DDL_Salary_hd_Value',jobtype:'<%= ClientID %>_DDL_JobType_hd_Value',edu:'<%= ClientID %>_DDL_Edu_hd_Value',pdate:'<%= ClientID %>_DDL_PublishDate_hd_Value',key:'<%= ClientID %>_key'};for(var k in p){var e=document.getElementById(p[k]);if(e&&e.value)q+='&'+k+'='+encodeURIComponent(e.value);}location.href=this.href+'?'+q.substring(1);return false;">搜索职位</a>
</div>
