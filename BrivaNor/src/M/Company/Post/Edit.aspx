<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit.aspx.cs" Inherits="BrivaNor.M.Company.Post.Edit" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:DropDownList ID="DDL_Bumen" runat="server" Title="部门" />
    <div>职位名称 <asp:TextBox ID="t_PostName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_PostName" ErrorMessage="请填写职位名称" Display="Dynamic" /></div>
    <uc:DropDownList ID="DDL_JobTree" runat="server" Title="职位分类" />
    <uc:DropDownList ID="DDL_JobType" runat="server" Title="工作性质" />
    <div>招聘人数 <cc1:TextBox_Html5_Number ID="t_PersonNum" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="t_PersonNum" ValidationExpression="\d+" ErrorMessage="请填写数字" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="t_PersonNum" ErrorMessage="请填写招聘人数" Display="Dynamic" /></div>
    <div>性别 <asp:RadioButtonList ID="rb_Sex" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">不限</asp:ListItem><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList></div>
    <div>最小年龄 <cc1:TextBox_Html5_Number ID="t_AgeMin" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="t_AgeMin" ErrorMessage="请填写最小年龄" Display="Dynamic" /></div>
    <div>最大年龄 <cc1:TextBox_Html5_Number ID="t_AgeMax" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="t_AgeMax" ErrorMessage="请填写最大年龄" Display="Dynamic" /></div>
    <uc:DropDownList ID="DDL_Edu" runat="server" Title="学历要求" />
    <div>专业 <asp:TextBox ID="t_Professional" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_Professional" ErrorMessage="请填写专业" Display="Dynamic" /></div>
    <uc:DropDownList ID="DDL_Exp" runat="server" Title="工作经验" />
    <uc:DropDownList ID="DDL_Language" runat="server" Title="外语" />
    <div>外语水平 <asp:RadioButtonList ID="rb_LanguageLevel" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">一般</asp:ListItem><asp:ListItem>良好</asp:ListItem><asp:ListItem>优秀</asp:ListItem></asp:RadioButtonList></div>
    <uc:DropDownList ID="DDL_PoliticalLandscape" runat="server" Title="政治面貌" />
    <div>户籍 <asp:TextBox ID="t_Huji" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_Huji" ErrorMessage="请填写户籍" Display="Dynamic" /></div>
    <uc:DropDownList ID="DDL_WorkCity" runat="server" Title="工作城市" />
    <uc:DropDownList ID="DDL_SalaryType" runat="server" Title="月薪" />
    <div>职位要求 <asp:TextBox ID="t_Other" runat="server" TextMode="MultiLine" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="t_Other" ErrorMessage="请填写职位要求" Display="Dynamic" /></div>
    <div>联系人 <asp:TextBox ID="t_Person" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="t_Person" ErrorMessage="请填写联系人" Display="Dynamic" /></div>
    <div>联系手机 <asp:TextBox ID="t_Mobile" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="t_Mobile" ErrorMessage="请填写联系手机" Display="Dynamic" /></div>
    <div>邮箱 <asp:TextBox ID="t_Email" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="t_Email" ErrorMessage="请填写邮箱" Display="Dynamic" /></div>
    <div>地址 <asp:TextBox ID="t_Address" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="t_Address" ErrorMessage="请填写地址" Display="Dynamic" /></div>
    <div>紧急 <asp:Label ID="l_s_Urgent" runat="server" /></div>
    <div>高薪 <asp:Label ID="l_s_Height" runat="server" /></div>
    <div>热门 <asp:Label ID="l_s_Hot" runat="server" /></div>
    <div>浏览 <asp:Label ID="l_lookcount" runat="server" /></div>
    <div>发布 <asp:Label ID="l_addtime" runat="server" /></div>
    <div>截止 <asp:Label ID="l_overtime" runat="server" /></div>
    <div>更新 <asp:Label ID="l_uptime" runat="server" /></div>
    <asp:Button ID="btn_add" runat="server" Text="保存" OnClick="btn_add_Click" />
    <asp:Button ID="btn_publish" runat="server" Text="发布" OnClick="btn_publish_Clic" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</asp:Content>
