<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Latest.aspx.cs" Inherits="BrivaNor.PersonDH.Latest" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/PersonDH/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/PersonDH/UC/Filter.ascx" TagPrefix="uc" TagName="Filter" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Nav ID="Nav1" runat="server" />
        <uc:SubNav ID="SubNav1" runat="server" />
        <uc:Filter ID="Filter1" runat="server" />
        <asp:PlaceHolder ID="PlaceHolder_List" runat="server">
        </asp:PlaceHolder>
        <uc:PopDivSelecter ID="DDL_TradeTree" runat="server" DictionaryType="TradeTree" />
        <uc:PopDivSelecter ID="DDL_City" runat="server" DictionaryType="City" />
        <uc:DropDownList ID="DDL_Salary" runat="server" />
        <uc:DropDownList ID="DDL_JobType" runat="server" />
        <uc:DropDownList ID="DDL_Edu" runat="server" />
        <uc:DropDownList ID="DDL_PublishDate" runat="server" />
    </form>
</body>
</html>
