<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_Date_YYYYMM.ascx.cs" Inherits="BrivaNor.UC.Ctrls.UC_Date_YYYYMM" %>
<asp:DropDownList ID="ddl_year" runat="server" /> <asp:DropDownList ID="ddl_month" runat="server" />
