<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.cs" Inherits="BrivaNor.Index" %>
<%@ Register Src="~/ascx/CompanyTop.ascx" TagPrefix="uc" TagName="CompanyTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="PageFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title><%= fzName %>人才库 - <%= Application["PageTitle"] %></title>
    <meta name="keywords" content="<%= fz_key %>" />
    <meta name="description" content="<%= fz_de %>" />
    <link href="<%= s_style %>/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <uc:CompanyTop ID="PageTop" runat="server" />
        <div class="search">
            关键字：<input type="text" name="keyword" />
            职位类别：<input type="text" name="funtype" />
            地区：<asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem Value="">不限</asp:ListItem></asp:DropDownList>
            <input type="hidden" id="workadd" runat="server" />
            <input type="hidden" name="jobarea" /><input type="hidden" name="gztype_select" /><input type="hidden" name="zw_select" /><input type="hidden" name="gz_select" />
            <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="搜索" OnClick="ImageButton1_Click" />
        </div>
        <h2>最新人才</h2>
        <table>
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                    <tr><td><a href="/PersonHome/Resume.aspx?pname=<%# Eval("pname") %>"><%# Eval("prealname") %></a></td><td><%# Eval("psex") %></td><td><%# Eval("pstudylevel") %></td><td><%# Eval("JobPostText") %></td><td><%# Eval("JobFromText") %></td><td><%# Eval("JobMoney") %></td><td><%# Eval("addtime") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div id="paging" runat="server"></div>
        <h2>求职指南</h2>
        <ul>
            <asp:Repeater ID="Rpnews" runat="server">
                <ItemTemplate><li><a href="/news/news.aspx?id=<%# Eval("id") %>" style="color:<%# Eval("TitleColor") %>"><%# Eval("Title") %></a></li></ItemTemplate>
            </asp:Repeater>
        </ul>
        <h2>推荐人才</h2>
        <ul>
            <asp:Repeater ID="RnRCJL" runat="server">
                <ItemTemplate><li><a href="/PersonHome/Resume.aspx?pname=<%# Eval("pname") %>"><%# Eval("prealname") %></a> <%# Eval("JobPostText") %></li></ItemTemplate>
            </asp:Repeater>
        </ul>
        <uc:PageFooter ID="PageFooter" runat="server" />
    </form>
    <form id="phoneYzm" onsubmit="return false;">
        个人注册：手机号码 <input type="text" name="user_login" /> 密码 <input type="password" name="user_pwd" />
        <input type="button" value="发送验证码" onclick="var r=phoneYzmPost('sendYZM','user_login='+encodeURIComponent(this.form.user_login.value)+'&amp;user_pwd='+encodeURIComponent(this.form.user_pwd.value));alert(r.msg);" />
        验证码 <input type="text" name="yzmval" />
        <input type="button" value="下一步" onclick="var r=phoneYzmPost('yzm','yzmval='+encodeURIComponent(this.form.yzmval.value));if(r.code==0){location.href='/Person/Register/Register.aspx';}else{alert(r.msg);}" />
    </form>
    <script type="text/javascript">
        function phoneYzmPost(action, body) {
            var x = new XMLHttpRequest();
            x.open('POST', '/Person/Register/Register.aspx?action=' + action, false);
            x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            x.send(body);
            return JSON.parse(x.responseText);
        }
    </script>
</body>
</html>
