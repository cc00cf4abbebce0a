<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="uc_WorkHistory.ascx.cs" Inherits="BrivaNor.Person.Profile.UC_WorkHistory" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>

<asp:Panel ID="Panel_data" runat="server">
<asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand" OnDataBinding="ItemList_DataBinding" OnRowDataBound="ItemList_RowDataBound">
    <Columns>
        <asp:TemplateField HeaderText="工作经历">
            <ItemTemplate>
                <span class="work"><%# Eval("StartDate") %> - <%# Eval("EndDate") %> <%# Eval("CompanyName") %> <%# Eval("Department") %> <%# Eval("JobTreeName") %> <%# Eval("CompanyTradeName") %> <%# Eval("CompanyTypeName") %> <%# Eval("Introduce") %></span>
                <asp:LinkButton ID="btn_edit" runat="server" CommandName="_Edit" CommandArgument='<%# Eval("ID") %>' Text="修改" />
                <asp:LinkButton ID="btn_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' Text="删除" />
            </ItemTemplate>
            <EditItemTemplate>
                起止：<asp:TextBox ID="t_from" runat="server" Text='<%# Eval("StartDate") %>' /> - <asp:TextBox ID="t_to" runat="server" Text='<%# Eval("EndDate") %>' />
                公司：<asp:TextBox ID="t_CompanyName" runat="server" Text='<%# Eval("CompanyName") %>' />
                部门：<asp:TextBox ID="t_Department" runat="server" Text='<%# Eval("Department") %>' />
                行业：<uc:PopDivSelecter ID="ddl_CompanyTrade" runat="server" />
                <asp:Label ID="l_CompanyTrade" runat="server" Text='<%# Eval("CompanyTrade") %>' Visible="false" />
                性质：<uc:PopDivSelecter ID="ddl_CompanyType" runat="server" />
                <asp:Label ID="l_CompanyType" runat="server" Text='<%# Eval("CompanyType") %>' Visible="false" />
                职位：<uc:PopDivSelecter ID="ddl_JobTree" runat="server" />
                <asp:Label ID="l_JobTree" runat="server" Text='<%# Eval("JobTree") %>' Visible="false" />
                工作内容：<asp:TextBox ID="t_Introduce" runat="server" TextMode="MultiLine" Text='<%# Eval("Introduce") %>' />
                <asp:LinkButton ID="btn_save" runat="server" CommandName="_Save" CommandArgument='<%# Eval("ID") %>' Text="保存" />
                <asp:LinkButton ID="btn_cancel" runat="server" CommandName="_Cancel" Text="取消" />
            </EditItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">还没有工作经历</asp:Panel>
<asp:LinkButton ID="LinkButton1" runat="server" Text="添加工作经历" OnClick="btn_add_Click" />
