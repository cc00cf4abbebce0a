<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ztMyList.aspx.cs" Inherits="BrivaNor.lietou_Person.ztMyList" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="~/lietou_Person/ascx/zt_LeftDH.ascx" TagPrefix="uc" TagName="zt_LeftDH" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:zt_LeftDH ID="zt_LeftDH" runat="server" />
    <asp:Repeater ID="ztList" runat="server">
        <ItemTemplate><p class="item"><a href="/CompanyHome/Post.aspx?id=<%# Eval("iid") %>"><%# Eval("zpzw") %></a> <%# Eval("CompanyName") %> <%# Eval("money") %> <%# statusCount(0) %> <a href="javascript:look(<%# Eval("iid") %>,'')">查看</a></p></ItemTemplate>
    </asp:Repeater>
    <div>
    <%= paging %>
    </div>
    <p><a href="javascript:look(ztID,'')">未处理</a> <a href="javascript:look(ztID,'bhs')">不合适</a> <a href="javascript:look(ztID,'down')">已下载</a> <a href="javascript:look(ztID,'ms')">面试</a></p>
    <table>
        <thead><tr><th>姓名</th><th>性别</th><th>工作经历</th><th>推荐时间</th></tr></thead>
        <tbody id="ztPeople"></tbody>
    </table>
    <div id="ztPaging"></div>
    <script type="text/javascript">
        var ztID = 0, ztStatus = "";
        function look(id, status) { ztID = id; ztStatus = status; goPage(1); }
        function goPage(page) {
            $.post("ztMyList.aspx?action=look&status=" + ztStatus + "&page=" + page, { ztID: ztID }, function (d) {
                $("#ztPeople").empty();
                $.each(d.msg.array, function (i, p) {
                    $("<tr class='person'>").append($("<td>").text(p.realname), $("<td>").text(p.sex), $("<td>").text(workhis(p.workhis)), $("<td>").text(p.addtime)).appendTo("#ztPeople");
                });
                $("#ztPaging").html(d.msg.page);
            }, "json");
        }
        function workhis(s) {
            if (s.indexOf("Items") < 0) return s;
            var items = $.parseJSON(s).Items, t = [];
            for (var i = items.length - 1; i > -1; i--) t.push(items[i].StartDate + " - " + items[i].EndDate + " | " + items[i].CompanyName + " | " + items[i].JobTreeName);
            return t.join("；");
        }
    </script>
</asp:Content>
