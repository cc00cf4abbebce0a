<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HunterSendJob.aspx.cs" Inherits="BrivaNor.Person.Job.HunterSendJob" MasterPageFile="~/Person/Default.Master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    用哪份简历应聘：<asp:DropDownList ID="willjobList" runat="server" />
    <asp:Repeater ID="hList" runat="server">
        <ItemTemplate>
            <div class="hunterjob">
                <%# Eval("PersonMsg") %> <%# Eval("AddTime") %> <span class="state"><%# ShowisPast() %></span>
                <a href="###" onclick="var w=document.getElementById('<%# willjobList.ClientID %>').value;var x=new XMLHttpRequest();x.open('GET','HunterSendJob.aspx?action=ypjob&amp;jobid='+w+'&amp;hid=<%# Eval("CompanySessName") %>&amp;h_jobID=<%# Eval("PostID") %>&amp;YPID=<%# Eval("id") %>',false);x.send();alert(JSON.parse(x.responseText).msg);location.reload();return false;">接收推荐</a>
                <a href="HunterSendJob.aspx?action=del&amp;id=<%# Eval("id") %>">删除</a>
            </div>
        </ItemTemplate>
    </asp:Repeater>
    <div>
    <%= paging %>
    </div>
</asp:Content>
