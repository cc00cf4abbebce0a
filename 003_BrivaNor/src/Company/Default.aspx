<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Company.Default" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <asp:Label ID="l_CompanyName" runat="server" />
    <div id="agentDiv" runat="server"></div>
    <asp:Panel ID="p_need_approve" runat="server">
    </asp:Panel>
    <asp:Image ID="img_CompanyLogo" runat="server" />
    <asp:Label ID="l_LookCount" runat="server" />
    <asp:Label ID="l_InvitationNum" runat="server" />
    <asp:Label ID="l_ApplyJobNum" runat="server" />
    <asp:Label ID="l_FavoriteResumes" runat="server" />
    <asp:Label ID="l_PostNum" runat="server" />
    <asp:Panel ID="p_overtime" runat="server">
    </asp:Panel>
    <asp:Panel ID="Panel_data_applyjob" runat="server">
    </asp:Panel>
    <asp:GridView ID="ItemList_applyjob" runat="server" AutoGenerateColumns="true" />
    <asp:Panel ID="Panel_nodata_applyjob" runat="server">
    </asp:Panel>
    <asp:Panel ID="Panel_data_Invitation" runat="server">
    </asp:Panel>
    <asp:GridView ID="ItemList_Invitation" runat="server" AutoGenerateColumns="true" />
    <asp:Panel ID="Panel_nodata_Invitation" runat="server">
    </asp:Panel>
    <asp:Panel ID="Panel_data_downloaded" runat="server">
    </asp:Panel>
    <asp:GridView ID="ItemList_downloaded" runat="server" AutoGenerateColumns="true" />
    <asp:Panel ID="Panel_nodata_downloaded" runat="server">
    </asp:Panel>
    <asp:Panel ID="Panel_dataPanel_nodata_notebook" runat="server">
    </asp:Panel>
    <asp:Repeater ID="rp_Panel_nodata_notebook" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Panel ID="Panel_nodata_notebook" runat="server">
    </asp:Panel>
    <asp:Label ID="l_RemainAmount" runat="server" />
    <asp:GridView ID="GridView_Team2" runat="server" AutoGenerateColumns="true" OnRowCommand="GridView_Team2_RowCommand" />
    <asp:Label ID="l_account_status_BaoType" runat="server" />
    <asp:Panel ID="Hunter_ztList" runat="server">
    </asp:Panel>
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="true" />
    <asp:Panel ID="Hunter_ztPanel" runat="server">
    </asp:Panel>
    <asp:Label ID="l_account_status_Famous" runat="server" />
    <asp:ImageButton ID="btn_apply_famous" runat="server" OnClick="btn_apply_famous_Click" />
    <div>
    <%= ProfileFinishPercentMessage %>
    </div>
</asp:Content>
