<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../WillJob.aspx.cs" Inherits="BrivaNor.Person_WillJob" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Person/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>
<%@ Import Namespace="BrivaNor.BLL.Dictionary" %>
<%@ Import Namespace="BrivaNor.Model.Dictionary.Enums" %>
<%@ Import Namespace="BrivaNor.Model.Dictionary.Model" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        <p>求职类型：<asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="1">全职</asp:ListItem><asp:ListItem Value="2">兼职</asp:ListItem><asp:ListItem Value="3">实习</asp:ListItem></asp:DropDownList>
        期望月薪：<asp:DropDownList ID="DropDownList4" runat="server"><asp:ListItem>面议</asp:ListItem><asp:ListItem>1500以下</asp:ListItem><asp:ListItem>1500-2000</asp:ListItem><asp:ListItem>2000-3000</asp:ListItem><asp:ListItem>3000-5000</asp:ListItem><asp:ListItem>5000-8000</asp:ListItem><asp:ListItem>8000以上</asp:ListItem></asp:DropDownList></p>
        <%-- 工作地点、求职岗位 post "名称,编号" (workadd, position); keyword stays 自定义岗位名 unless the seeker names the post himself. --%>
        <p>工作地点：<select name="workadd"><option value="">请选择</option><% var cities = DBDictionary.GetDicData(DictionaryType.FromTree); foreach (DicItem p in cities) { if (p.PID != "0") continue; %><optgroup label="<%: p.Name %>"><% foreach (DicItem c in cities) { if (c.PID == p.Value) { %><option value="<%: c.Name.Replace("　", "") + "," + c.Value %>"><%: c.Name.Replace("　", "") %></option><% } } %></optgroup><% } %></select>
        求职岗位：<select name="position"><option value="">请选择</option><% var posts = DBDictionary.GetDicData(DictionaryType.JobTree); foreach (DicItem p in posts) { if (p.PID != "0") continue; %><optgroup label="<%: p.Name %>"><% foreach (DicItem c in posts) { if (c.PID == p.Value) { %><option value="<%: c.Name.Replace("　", "") + "," + c.Value %>"><%: c.Name.Replace("　", "") %></option><% } } %></optgroup><% } %></select>
        <input type="text" name="keyword" value="自定义岗位名" /></p>
        <p>个人特点：<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" /></p>
        <p>个性简介：<asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" /></p>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
        <asp:Label ID="Label1" runat="server" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= Jobtext %>
    <%= Fromtext %>
    </div>
</body>
</html>
