<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="dh.ascx.cs" Inherits="BrivaNor.lietou_Company.ascx.dh_child" %>
<ul>
    <li><a href="/lietou_Company/default.aspx">后台首页</a></li>
    <li><a href="/lietou_Company/basic.aspx">公司资料</a></li>
    <li><a href="/lietou_Company/pwd.aspx">修改密码</a></li>
    <li><a href="/lietou_Company/systemMsg.aspx">系统消息</a></li>
    <li><a href="/lietou_Company/buyservice.aspx">购买服务</a></li>
    <li><a href="/lietou_Company/accounts.aspx">账户管理</a></li>
    <li><a href="/lietou_Company/hmanage.aspx">团队管理</a></li>
    <li><a href="/lietou_Company/yuangongList.aspx">猎头顾问</a></li>
    <li><a href="/lietou_Company/moneyList.aspx">资产记录</a></li>
    <li><a href="/lietou_Company/joblist.aspx">猎头职位</a></li>
    <li><a href="/lietou_Company/login.aspx?action=out">退出登录</a></li>
</ul>
