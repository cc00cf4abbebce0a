<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DownloadedResumes.aspx.cs" Inherits="BrivaNor.Company.Recruitment.DownloadedResumes" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>下载的简历</h3>
    <asp:Panel ID="Panel_data" runat="server">
        <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="姓名"><ItemTemplate><a href="/personhome/resume.aspx?id=<%# Eval("ResumeID") %>" target="_blank"><%# Eval("RealName") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="ResumeNun" HeaderText="简历编号" />
                <asp:BoundField DataField="Sex" HeaderText="性别" />
                <asp:BoundField DataField="School" HeaderText="学校" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate>
                    <asp:LinkButton ID="lb_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("DownloadID") %>' Text="删除" OnClientClick="return confirm('确定删除？');" />
                </ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有下载简历。</asp:Panel>
</asp:Content>
