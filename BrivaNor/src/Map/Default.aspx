<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Map.Default" %>
<%@ Register Src="~/UC/Common/TopBar.ascx" TagPrefix="uc" TagName="TopBar" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:TopBar ID="TopBar1" runat="server" />
        <uc:Nav ID="Nav1" runat="server" />
        <uc:DropDownList ID="KeyType" runat="server" />
        <asp:Repeater ID="rp_Filter_Salary" runat="server">
            <ItemTemplate>
            <a href="?salary=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_Filter_Exp" runat="server">
            <ItemTemplate>
            <a href="?exp=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_Filter_Edu" runat="server">
            <ItemTemplate>
            <a href="?edu=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="rp_Filter_JobType" runat="server">
            <ItemTemplate>
            <a href="?jobtype=<%# Eval("Value") %>"><%# Eval("Name") %></a>
        </ItemTemplate>
        </asp:Repeater>
        <%-- Stand-in for the map: the map renderer is an outside host that can't be had here. This container and script
             ask /mapBaidu/showTag.aspx for the markers with the filter chosen above (the page's query) and list each
             marker the answer shows (show_search): the company and a link to its jobs. --%>
        <div id="map" data-tags="/mapBaidu/showTag.aspx"></div>
        <script type="text/javascript">
            function clearAll(cenx, ceny, cenz) { document.getElementById("map").innerHTML = ""; }
            function show_search(id, name, x, y, zoom, pname) {
                document.getElementById("map").innerHTML += '<p class="marker">' + name + ' <a href="/companyhome/company.aspx?pn=' + encodeURIComponent(pname) + '">职位一览</a></p>';
            }
            function PopMessageBox(h, w, title, message) { document.getElementById("map").innerHTML += '<p>' + message + '</p>'; }
            (function () {
                var map = document.getElementById("map"), xhr = new XMLHttpRequest();
                xhr.open("GET", map.getAttribute("data-tags") + location.search, true);
                xhr.onload = function () { eval(xhr.responseText.replace(/<\/?script[^>]*>/g, "")); };
                xhr.send();
            })();
        </script>
    </form>
</body>
</html>
