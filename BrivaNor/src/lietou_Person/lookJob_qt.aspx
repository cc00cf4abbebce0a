<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="lookJob_qt.aspx.cs" Inherits="BrivaNor.lietou_Person.lookJob_qt" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form2" runat="server">
        <h1 class="job"><%= invite.zpzw %></h1>
        <div class="hunter">猎头：<%= model_hunterPerson.UserName %> <%= model_hunterPerson.Company %></div>
        <div class="desp"><%= invite.desp %></div>
        用哪份简历应聘：<asp:DropDownList ID="ddlList" runat="server" />
        <input type="button" value="应聘" onclick="var d=document.getElementById('<%= ddlList.ClientID %>');var x=new XMLHttpRequest();x.open('GET','lookJob_qt.aspx?action=sendhunter&amp;pageID=<%= invite.id %>&amp;hid=<%= invite.Hunter %>&amp;ddlID='+d.value+'&amp;ddltxt='+encodeURIComponent(d.options[d.selectedIndex].text),false);x.send();alert(JSON.parse(x.responseText).msg);" />
        <input type="button" value="委托" onclick="var d=document.getElementById('<%= ddlList.ClientID %>');var x=new XMLHttpRequest();x.open('GET','lookJob_qt.aspx?action=sendhunter&amp;type=wt&amp;pageID=<%= invite.id %>&amp;hid=<%= invite.Hunter %>&amp;ddlID='+d.value+'&amp;ddltxt='+encodeURIComponent(d.options[d.selectedIndex].text),false);x.send();alert(JSON.parse(x.responseText).msg);" />
        <h2>推荐的猎头公司</h2>
        <asp:Repeater ID="tjCompany" runat="server">
            <ItemTemplate>
                <div class="company"><a href="/companyhome/company.aspx?pn=<%# Eval("pname") %>"><%# Eval("qyname") %></a></div>
            </ItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
