<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="install_step3.aspx.cs" Inherits="BrivaNor.install_step3" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>安装向导 - 数据库</title>
    <script type="text/javascript">
        // Sends the form's values to this page (type=sqlserver...) and shows its answer.
        function install() {
            var v = function (id) { return encodeURIComponent(document.getElementById(id).value); };
            var url = 'install_step3.aspx?type=' + v('DbType') + '&datasource=' + v('datasource') + '&database=' + v('database') + '&userid=' + v('userid') + '&password=' + v('password');
            var box = document.getElementById('getLoading');
            box.style.display = 'block';
            box.innerHTML = '正在安装...';
            var x = new XMLHttpRequest();
            x.onreadystatechange = function () { if (x.readyState == 4) box.innerHTML = x.responseText; };
            x.open('GET', url, true);
            x.send();
            return false;
        }
        function closediv() { document.getElementById('getLoading').style.display = 'none'; }
    </script>
</head>
<body>
    <h1>第三步：创建数据库</h1>
    <form id="form1" runat="server">
        <div id="getLoading" runat="server" style="display:none"></div>
        数据库类型：<asp:DropDownList ID="DbType" runat="server"><asp:ListItem Value="sqlserver">SQL Server</asp:ListItem></asp:DropDownList><br />
        服务器：<asp:TextBox ID="datasource" runat="server" /><br />
        数据库名：<asp:TextBox ID="database" runat="server" /><br />
        用户名：<asp:TextBox ID="userid" runat="server" /><br />
        密码：<asp:TextBox ID="password" runat="server" TextMode="Password" /><br />
        网站路径：<asp:TextBox ID="FoosunPath" runat="server" /><br />
        <input type="button" value="开始安装" onclick="return install();" />
    </form>
</body>
</html>
