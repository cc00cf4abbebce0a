<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="searchWillJob.aspx.cs" Inherits="BrivaNor.lietou_Person.searchWillJob" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="ascx/jianli_child_dh.ascx" TagPrefix="uc" TagName="jianli_child_dh" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:jianli_child_dh ID="jianli_child_dh" runat="server" />
    <form id="form1" runat="server" method="get" action="searchWillJob_res.aspx">
        <input type="hidden" name="button" value="search" />
        <p>Keys: <input type="text" name="keys" /> Full text: <input type="text" name="quanwenKey" /> Company: <input type="text" name="company" /></p>
        <p>Industry: <input type="text" name="Industry" /> Job: <input type="text" name="joblist" /> <input type="text" name="joblists" /></p>
        <p>City: <input type="text" name="icity" /> <input type="text" name="icitys" /> Sex: <input type="text" name="sex" /> Major: <input type="text" name="professions" /></p>
        <p>Education: <asp:DropDownList ID="xueli" runat="server" /> Years: <asp:DropDownList ID="workyear" runat="server" /></p>
        <input type="submit" value="search" />
    </form>
</asp:Content>
