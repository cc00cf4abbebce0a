<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="BrivaNor.Company.Post.Add" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>发布职位</h3>
    <table>
        <tr><td>招聘部门：</td><td><asp:DropDownList ID="DDL_Bumen" runat="server" /></td></tr>
        <tr><td>职位名称：</td><td><asp:TextBox ID="t_PostName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="t_PostName" ErrorMessage="请填写职位名称" Display="Dynamic" /></td></tr>
        <tr><td>职位类别：</td><td><uc:PopDivSelecter ID="DDL_JobTree" runat="server" /></td></tr>
        <tr><td>工作性质：</td><td><uc:DropDownList ID="DDL_JobType" runat="server" /></td></tr>
        <tr><td>招聘人数：</td><td><asp:TextBox ID="t_PersonNum" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_PersonNum" ErrorMessage="请填写招聘人数" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="t_PersonNum" ValidationExpression="\d+" ErrorMessage="招聘人数必须是数字" Display="Dynamic" /></td></tr>
        <tr><td>性别要求：</td><td><asp:RadioButtonList ID="rb_Sex" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Selected="True">不限</asp:ListItem><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>年龄：</td><td><asp:TextBox ID="t_AgeMin" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_AgeMin" ErrorMessage="请填写最小年龄" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="t_AgeMin" ValidationExpression="\d+" ErrorMessage="年龄必须是数字" Display="Dynamic" />
            - <asp:TextBox ID="t_AgeMax" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_AgeMax" ErrorMessage="请填写最大年龄" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="t_AgeMax" ValidationExpression="\d+" ErrorMessage="年龄必须是数字" Display="Dynamic" /></td></tr>
        <tr><td>学历要求：</td><td><uc:DropDownList ID="DDL_Edu" runat="server" /></td></tr>
        <tr><td>专业要求：</td><td><asp:TextBox ID="t_Professional" runat="server" /></td></tr>
        <tr><td>工作经验：</td><td><uc:DropDownList ID="DDL_Exp" runat="server" /></td></tr>
        <tr><td>外语：</td><td><uc:DropDownList ID="DDL_Language" runat="server" />
            <asp:RadioButtonList ID="rb_LanguageLevel" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Selected="True">一般</asp:ListItem><asp:ListItem>良好</asp:ListItem><asp:ListItem>熟练</asp:ListItem><asp:ListItem>精通</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>政治面貌：</td><td><uc:DropDownList ID="DDL_PoliticalLandscape" runat="server" /></td></tr>
        <tr><td>户籍：</td><td><asp:TextBox ID="t_Huji" runat="server" /></td></tr>
        <tr><td>工作地点：</td><td><uc:PopDivSelecter ID="DDL_WorkCity" runat="server" /></td></tr>
        <tr><td>月薪：</td><td><uc:DropDownList ID="DDL_SalaryType" runat="server" /></td></tr>
        <tr><td>职位描述：</td><td><asp:TextBox ID="t_Other" runat="server" TextMode="MultiLine" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="t_Other" ErrorMessage="请填写职位描述" Display="Dynamic" /></td></tr>
        <tr><td>联系人：</td><td><asp:TextBox ID="t_Person" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="t_Person" ErrorMessage="请填写联系人" Display="Dynamic" /></td></tr>
        <tr><td>联系电话：</td><td><asp:TextBox ID="t_Mobile" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="t_Mobile" ErrorMessage="请填写联系电话" Display="Dynamic" /></td></tr>
        <tr><td>Email：</td><td><asp:TextBox ID="t_Email" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="t_Email" ErrorMessage="请填写Email" Display="Dynamic" /></td></tr>
        <tr><td>地址：</td><td><asp:TextBox ID="t_Address" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="t_Address" ErrorMessage="请填写地址" Display="Dynamic" /></td></tr>
    </table>
    <asp:ImageButton ID="btn_save" runat="server" AlternateText="保存并发布" OnClick="btn_save_Click1" />
</asp:Content>
