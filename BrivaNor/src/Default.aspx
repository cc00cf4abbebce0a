<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Default" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/AD/FastAD.ascx" TagPrefix="uc" TagName="FastAD" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="top_big_banner" runat="server">
        </asp:Panel>
        <uc:Nav ID="Nav1" runat="server" />
        <asp:Repeater ID="jobTreeList" runat="server" OnItemDataBound="jobTreeList_ItemDataBound">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="tradeList" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="hotsearch" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="marquee" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="urgentRP" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <uc:FastAD ID="FastAD1" runat="server" />
        <uc:FastAD ID="FastAD4" runat="server" />
        <uc:FastAD ID="FastAD5" runat="server" />
        <asp:Repeater ID="rp_post_high" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="new_company" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="newLeft" runat="server" OnItemDataBound="newLeft_ItemDataBound">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="centerNew" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="data_text_links" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="data_img_links" runat="server">
            <ItemTemplate>
            </ItemTemplate>
        </asp:Repeater>
    </form>
    <div>
    <%= domain %>
    <%= fzName %>
    <%= fz_key %>
    <%= fz_de %>
    <%= _csql %>
    <%= fzclass %>
    <%= _hostname %>
    <%= TopBigBanner_Big %>
    <%= TopBigBanner_Link %>
    </div>
</body>
</html>
