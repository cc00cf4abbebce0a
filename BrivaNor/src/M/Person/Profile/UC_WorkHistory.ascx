<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_WorkHistory.ascx.cs" Inherits="BrivaNor.M.Person.Profile.UC_WorkHistory" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<asp:Panel ID="Panel_data" runat="server">
<asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" ShowHeader="false" OnRowCommand="ItemList_RowCommand" OnRowDataBound="ItemList_RowDataBound">
    <Columns>
        <asp:TemplateField>
            <ItemTemplate>
                <%# Eval("StartDate") %> - <%# Eval("EndDate") %> <%# Eval("CompanyName") %> <%# Eval("Department") %> <%# Eval("JobTreeName") %> <%# Eval("CompanyTradeName") %> <%# Eval("CompanyTypeName") %> <%# Eval("Introduce") %>
                <asp:Button ID="btn_edit" runat="server" Text="修改" CommandName="_Edit" CommandArgument='<%# Eval("ID") %>' />
                <asp:Button ID="btn_delete" runat="server" Text="删除" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' />
            </ItemTemplate>
            <EditItemTemplate>
                <div>开始 <asp:TextBox ID="t_from" runat="server" Text='<%# Eval("StartDate") %>' /> 结束 <asp:TextBox ID="t_to" runat="server" Text='<%# Eval("EndDate") %>' /></div>
                <div>公司 <asp:TextBox ID="t_CompanyName" runat="server" Text='<%# Eval("CompanyName") %>' /></div>
                <div>部门 <asp:TextBox ID="t_Department" runat="server" Text='<%# Eval("Department") %>' /></div>
                <asp:Label ID="l_CompanyTrade" runat="server" Text='<%# Eval("CompanyTrade") %>' Visible="false" />
                <uc:DropDownList ID="ddl_CompanyTrade" runat="server" Title="公司行业" />
                <asp:Label ID="l_CompanyType" runat="server" Text='<%# Eval("CompanyType") %>' Visible="false" />
                <uc:DropDownList ID="ddl_CompanyType" runat="server" Title="公司性质" />
                <asp:Label ID="l_JobTree" runat="server" Text='<%# Eval("JobTree") %>' Visible="false" />
                <uc:DropDownList ID="ddl_JobTree" runat="server" Title="担任职位" />
                <div>工作内容 <asp:TextBox ID="t_Introduce" runat="server" TextMode="MultiLine" Text='<%# Eval("Introduce") %>' /></div>
                <asp:Button ID="btn_save" runat="server" Text="保存" CommandName="_Save" CommandArgument='<%# Eval("ID") %>' />
                <asp:Button ID="btn_cancel" runat="server" Text="取消" CommandName="_Cancel" CausesValidation="false" />
            </EditItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">还没有填写工作经验</asp:Panel>
<asp:Button ID="btn_add" runat="server" Text="添加工作经验" OnClick="btn_add_Click" CausesValidation="false" />
<asp:HyperLink ID="btn_next_step" runat="server" Text="下一步" />
