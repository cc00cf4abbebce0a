<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Menu.ascx.cs" Inherits="BrivaNor.Company.Money.Menu" %>
<ul class="menu">
    <li><a href="/company/money/checkout.aspx">在线充值</a></li>
    <li><a href="/company/money/default.aspx">全部记录</a></li>
    <li><a href="/company/money/add.aspx">充值记录</a></li>
    <li><a href="/company/money/cost.aspx">消费记录</a></li>
</ul>
