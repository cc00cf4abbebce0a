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
        <p>Company: <input type="text" name="hcomp_name" value="<%= invite.hunter_qyname %>" /> alias: <input type="text" name="hcomp_alias" value="<%= invite.hunter_qyname_beizhu %>" /></p>
        <p>Type: <asp:DropDownList ID="DropDownList1" runat="server" Visible="false" /><select name="companyType"><% foreach (ListItem i in DropDownList1.Items) { %><option<%= i.Text == invite.CompanyTypeText ? " selected=\"selected\"" : "" %>><%= i.Text %></option><% } %></select></p>
        <p>Size: <asp:DropDownList ID="companyguimo" runat="server" Visible="false" /><select name="guimo"><% foreach (ListItem i in companyguimo.Items) { %><option<%= i.Text == invite.guimo ? " selected=\"selected\"" : "" %>><%= i.Text %></option><% } %></select></p>
        <p>Industry: <input type="text" name="Industry" value="<%= invite.TradeID %>" /> <input type="text" name="Industrys" value="<%= invite.TradeText %>" /></p>
        <p>Description: <textarea name="hcomp_desc"><%= invite.desp %></textarea></p>
        <p>Job title: <input type="text" name="hjob_title" value="<%= invite.jobtitle %>" /></p>
        <p>Job: <input type="text" name="joblist" value="<%= invite.zpzwid %>" /> <input type="text" name="joblists" value="<%= invite.zpzw %>" /></p>
        <p>City: <input type="text" name="icity" value="<%= invite.zpfromid %>" /> <input type="text" name="icitys" value="<%= invite.zpfrom %>" /></p>
        <p>Closing date: <input type="text" name="hjob_closedate" value="<%= invite.overtime %>" /></p>
        <p>Salary: <input type="text" name="hjob_salarylow" value="<%= (invite.jobMoney ?? "-").Split('-')[0] %>" /> - <input type="text" name="hjob_salaryhigh" value="<%= (invite.jobMoney ?? "-").Split('-')[1] %>" /></p>
        <p>Benefits: <input type="text" name="xinzi_check" /> <input type="text" name="jiaotong" /> (<%= invite.fuli %>)</p>
        <p>Age: <input type="text" name="detail_agelow" value="<%= invite.zpminyear %>" /> - <input type="text" name="detail_agehigh" value="<%= invite.zpmaxyear %>" /> Sex: <input type="text" name="detail_sex" value="<%= invite.zpsex %>" /> Years: <input type="text" name="detail_workyears" value="<%= invite.gzyear %>" /></p>
        <p>Education: <asp:DropDownList ID="jobxl" runat="server" /></p>
        <p>Languages: <asp:CheckBoxList ID="Language" runat="server" /></p>
        <p>Duty: <textarea name="detail_duty"><%= invite.zwms %></textarea></p>
        <p>Memo: <textarea name="detail_memo"><%= invite.bcsm %></textarea></p>
        <p><input type="checkbox" name="hjob_privacyreq" /> hide</p>
        <input type="submit" value="Save" />
    </form>
</body>
</html>
