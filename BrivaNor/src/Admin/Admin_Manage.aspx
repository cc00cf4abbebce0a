<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../admin_manage.aspx.cs" Inherits="BrivaNor.Admin_Admin_Manage" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>管理员</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="admin_manage.aspx">管理员列表</a> | <a href="admin_manage.aspx?Action=Add">添加管理员</a></p>
        <asp:Panel ID="addP" runat="server">
            帐号：<asp:TextBox ID="AddID" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="AddID" ErrorMessage="请填写帐号" /><br />
            密码：<asp:TextBox ID="AddPWD" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="AddPWD" ErrorMessage="请填写密码" /><br />
            确认密码：<asp:TextBox ID="AddPwd2" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="AddPwd2" ErrorMessage="请确认密码" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="AddPwd2" ControlToCompare="AddPWD" ErrorMessage="两次密码不一致" /><br />
            姓名：<asp:TextBox ID="AddName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="AddName" ErrorMessage="请填写姓名" /><br />
            QQ：<asp:TextBox ID="AddQQ" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="AddQQ" ErrorMessage="请填写QQ" /><br />
            Email：<asp:TextBox ID="AddEMail" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="AddEMail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不正确" /><br />
            管理地区：<asp:DropDownList ID="DDL1" runat="server" />
        </asp:Panel>
        <asp:Panel ID="editP" runat="server">
            帐号：<asp:TextBox ID="EditID" runat="server" ReadOnly="true" /><br />
            原密码：<asp:TextBox ID="OldEditPwd" runat="server" TextMode="Password" /> <asp:Label ID="EditLabel1" runat="server" /><br />
            新密码：<asp:TextBox ID="EditPWD" runat="server" TextMode="Password" /><br />
            确认新密码：<asp:TextBox ID="EditPwd2" runat="server" TextMode="Password" />
            <asp:CompareValidator ID="EditCV1" runat="server" ControlToValidate="EditPwd2" ControlToCompare="EditPWD" ErrorMessage="两次密码不一致" /><br />
            QQ：<asp:TextBox ID="EditQQ" runat="server" /><br />
            Email：<asp:TextBox ID="EditEmail" runat="server" /><br />
            管理地区：<asp:DropDownList ID="EditDDL1" runat="server" />
        </asp:Panel>
        <asp:Panel ID="Panel1" runat="server" Visible="false">
            <p>权限：</p>
            新闻文章：<label><input id="article1" runat="server" type="checkbox" value="01" />查看</label>
            <label><input id="article2" runat="server" type="checkbox" value="02" />添加</label>
            <label><input id="article3" runat="server" type="checkbox" value="03" />修改</label>
            <label><input id="article4" runat="server" type="checkbox" value="04" />删除</label>
            <label><input id="article5" runat="server" type="checkbox" />备用</label>
            <label><input id="article6" runat="server" type="checkbox" />备用</label>
            <label><input id="article7" runat="server" type="checkbox" />备用</label>
            <label><input id="article8" runat="server" type="checkbox" />备用</label>
            <label><input id="article9" runat="server" type="checkbox" />备用</label>
            <label><input id="article10" runat="server" type="checkbox" />备用</label>
            <label><input id="article11" runat="server" type="checkbox" />备用</label>
            <label><input id="article12" runat="server" type="checkbox" />备用</label><br />
            采集：<label><input id="coll1" runat="server" type="checkbox" value="05" />查看</label>
            <label><input id="coll2" runat="server" type="checkbox" value="06" />添加</label>
            <label><input id="coll3" runat="server" type="checkbox" value="07" />修改</label>
            <label><input id="coll4" runat="server" type="checkbox" value="08" />删除</label><br />
            个人管理：<label><input id="person1" runat="server" type="checkbox" value="09" />查看</label>
            <label><input id="person2" runat="server" type="checkbox" value="10" />修改</label>
            <label><input id="person3" runat="server" type="checkbox" value="11" />删除</label>
            <label><input id="person4" runat="server" type="checkbox" value="12" />审核</label>
            <label><input id="person5" runat="server" type="checkbox" value="personPromote" />推广提现</label><br />
            学校管理：<label><input id="school1" runat="server" type="checkbox" value="LookSchool" />查看</label>
            <label><input id="school2" runat="server" type="checkbox" value="EditSchool" />修改</label>
            <label><input id="school3" runat="server" type="checkbox" value="DelSchool" />删除</label><br />
            企业管理：<label><input id="company1" runat="server" type="checkbox" value="13" />查看</label>
            <label><input id="company2" runat="server" type="checkbox" value="14" />修改</label>
            <label><input id="company3" runat="server" type="checkbox" value="15" />删除</label>
            <label><input id="company4" runat="server" type="checkbox" value="16" />紧急职位</label>
            <label><input id="company5" runat="server" type="checkbox" value="16_0" />审核推荐</label><br />
            服务套餐：<label><input id="company6" runat="server" type="checkbox" value="16_1" />查看</label>
            <label><input id="company7" runat="server" type="checkbox" value="16_2" />添加</label>
            <label><input id="company8" runat="server" type="checkbox" value="16_3" />修改</label>
            <label><input id="company9" runat="server" type="checkbox" value="16_4" />删除</label>
            <label><input id="company10" runat="server" type="checkbox" />备用</label><br />
            招聘会：<label><input id="zh1" runat="server" type="checkbox" value="zhLook" />查看</label>
            <label><input id="zh2" runat="server" type="checkbox" value="zhAdd" />添加</label>
            <label><input id="zh3" runat="server" type="checkbox" value="zhEdit" />修改</label>
            <label><input id="zh4" runat="server" type="checkbox" value="zhDel" />删除</label><br />
            管理员：<label><input id="admin1" runat="server" type="checkbox" value="17" />查看</label>
            <label><input id="admin2" runat="server" type="checkbox" value="18" />添加</label>
            <label><input id="admin3" runat="server" type="checkbox" value="19" />修改</label>
            <label><input id="admin4" runat="server" type="checkbox" value="20" />删除</label><br />
            广告管理：<label><input id="ad1" runat="server" type="checkbox" value="21" />查看</label>
            <label><input id="ad2" runat="server" type="checkbox" value="22" />添加</label>
            <label><input id="ad3" runat="server" type="checkbox" value="23" />修改</label>
            <label><input id="ad4" runat="server" type="checkbox" value="24" />删除</label><br />
            友情链接：<label><input id="friend1" runat="server" type="checkbox" value="25" />查看</label>
            <label><input id="friend2" runat="server" type="checkbox" value="26" />修改</label>
            <label><input id="friend3" runat="server" type="checkbox" value="27" />删除</label><br />
            系统设置：<label><input id="system1" runat="server" type="checkbox" value="28" />查看</label>
            <label><input id="system2" runat="server" type="checkbox" value="29" />添加</label>
            <label><input id="system3" runat="server" type="checkbox" value="30" />修改</label>
            <label><input id="system4" runat="server" type="checkbox" value="31" />删除</label>
            <label><input id="system5" runat="server" type="checkbox" value="32" />备用</label>
            <label><input id="system6" runat="server" type="checkbox" value="32_0" />邮件群发</label><br />
            执行SQL：<label><input id="sjk1" runat="server" type="checkbox" value="33" />查看</label>
            <label><input id="sjk2" runat="server" type="checkbox" value="34" />执行</label><br />
            模板管理：<label><input id="Template1" runat="server" type="checkbox" value="35" />查看</label>
            <label><input id="Template2" runat="server" type="checkbox" value="36" />修改</label><br />
            样式管理：<label><input id="Template3" runat="server" type="checkbox" value="37_0" />查看</label>
            <label><input id="Template4" runat="server" type="checkbox" value="37_1" />修改</label><br />
            支付与推广设置：<label><input id="InterBank1" runat="server" type="checkbox" value="38_0" />查看</label>
            <label><input id="InterBank2" runat="server" type="checkbox" value="38_1" />修改</label><br />
            网站地图：<label><input id="SiteMap1" runat="server" type="checkbox" value="39_0" />查看</label>
            <label><input id="SiteMap2" runat="server" type="checkbox" value="39_1" />生成</label><br />
            分站：<label><input id="ChildHost1" runat="server" type="checkbox" />备用</label>
            <label><input id="ChildHost2" runat="server" type="checkbox" />备用</label>
            <label><input id="ChildHost3" runat="server" type="checkbox" />备用</label><br />
            视频管理：<label><input id="Video1" runat="server" type="checkbox" value="LookVideo" />查看</label>
            <label><input id="Video2" runat="server" type="checkbox" value="EditVideo" />修改</label>
            <label><input id="Video3" runat="server" type="checkbox" value="DelVideo" />删除</label><br />
            投票管理：<label><input id="vote1" runat="server" type="checkbox" value="14_1" />查看</label>
            <label><input id="vote2" runat="server" type="checkbox" value="14_2" />添加</label>
            <label><input id="vote3" runat="server" type="checkbox" value="14_3" />修改</label>
            <label><input id="vote4" runat="server" type="checkbox" value="14_4" />删除</label><br />
            一折招聘：<label><input id="onezp1" runat="server" type="checkbox" value="Look1zp" />查看</label>
            <label><input id="onezp2" runat="server" type="checkbox" value="Manage_Look1zp" />修改</label>
            <br />
            <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
        </asp:Panel>
        <asp:Label ID="Label1" runat="server" />
        <asp:Panel ID="manageP" runat="server">
            <table id="admins">
                <tr><th>编号</th><th>帐号</th><th>姓名</th><th>QQ</th><th>级别</th><th>地区</th><th>操作</th></tr>
                <asp:Repeater ID="RP1" runat="server">
                    <ItemTemplate>
                        <tr><td><%# Eval("id") %></td><td><%# Eval("LoginName") %></td><td><%# Eval("ManName") %></td><td><%# Eval("LoginQQ") %></td><td><%# sf() %></td><td><%# Eval("loginfrom") %></td>
                            <td><a href="admin_manage.aspx?Action=Edit&amp;id=<%# Eval("id") %>">修改</a> <a href="admin_manage.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
                    </ItemTemplate>
                </asp:Repeater>
            </table>
        </asp:Panel>
    </form>
</body>
</html>
