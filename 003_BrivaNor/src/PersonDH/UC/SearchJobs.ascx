<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SearchJobs.ascx.cs" Inherits="BrivaNor.PersonDH.UC.SearchJobs" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<uc:PopDivSelecter ID="DDL_JobTree" runat="server" />
<uc:PopDivSelecter ID="DDL_TradeTree" runat="server" />
<uc:PopDivSelecter ID="DDL_City" runat="server" />
<uc:DropDownList ID="DDL_Salary" runat="server" />
<uc:DropDownList ID="DDL_JobType" runat="server" />
<uc:DropDownList ID="DDL_Edu" runat="server" />
<uc:DropDownList ID="DDL_PublishDate" runat="server" />
