<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Pay.aspx.cs" Inherits="BrivaNor.Person.Pay" MasterPageFile="~/Person/Default.Master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="integral">推广积分：<span id="integral"><%= ALLintegral %></span>，可提现：<span id="payMoney"><%= payMoney %></span> 元</div>
    <div>推广人数：<%= promote.tgCount %>，成功：<%= promote.successCount %></div>
    <asp:Repeater ID="txRP" runat="server">
        <ItemTemplate>
            <div class="tixian"><%# Eval("tixianMsg") %> <%# Eval("addtime") %> 等待转账</div>
        </ItemTemplate>
    </asp:Repeater>
    支付宝账号：<input type="text" id="alipay" />
    <input type="button" value="申请提现" onclick="var x=new XMLHttpRequest();x.open('POST','Pay.aspx?action=tixian',false);x.setRequestHeader('Content-Type','application/x-www-form-urlencoded');x.send('money=<%= payMoney %>&amp;alipay='+encodeURIComponent(document.getElementById('alipay').value));alert(JSON.parse(x.responseText).msg);location.reload();" />
</asp:Content>
