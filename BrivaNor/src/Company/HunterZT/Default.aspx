<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Company.HunterZT.Default" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>猎头推荐的简历</h3>
    <p><a href="?">全部</a> <a href="?s=0">未处理</a> <a href="?s=1">合适</a> <a href="?s=-1">不合适</a> <a href="?s=2">已下载</a> <a href="?s=3">面试</a></p>
    <asp:Panel ID="Panel_data" runat="server">
        <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="姓名"><ItemTemplate><a class="resume" href="/PersonHome/Resume.aspx?id=<%# Eval("person") %>&amp;hid=<%# Eval("HunterID") %>&amp;ztID=<%# Eval("ztid") %>" target="_blank"><%# Eval("realname") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="sex" HeaderText="性别" />
                <asp:BoundField DataField="zpzw" HeaderText="职位" />
                <asp:TemplateField HeaderText="猎头"><ItemTemplate><a class="hunter" href="?action=lookhunter&amp;hid=<%# Eval("HunterID") %>"><%# Eval("username") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="status" HeaderText="状态" />
                <asp:BoundField DataField="addtime" HeaderText="推荐时间" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate>
                    <a href="javascript:zt('hs',<%# Eval("ztid") %>,<%# Eval("HunterID") %>,1)">合适</a>
                    <a href="javascript:zt('hs',<%# Eval("ztid") %>,<%# Eval("HunterID") %>,-1)">不合适</a>
                    <a href="javascript:zt('ms',<%# Eval("ztid") %>,<%# Eval("HunterID") %>,3)">面试</a>
                </ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有猎头推荐的简历。</asp:Panel>
    <script type="text/javascript">
        function zt(action, id, hid, status) {
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "?action=" + action);
            xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            xhr.onload = function () { alert(JSON.parse(xhr.responseText).msg); location.reload(); };
            xhr.send("id=" + id + "&hid=" + encodeURIComponent(hid) + "&status=" + status);
        }
    </script>
</asp:Content>
