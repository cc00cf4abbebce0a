<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_Contact.ascx.cs" Inherits="BrivaNor.Company.Profile.UC_Contact" %>

<asp:TextBox ID="t_Contact_Email" runat="server" />
<asp:TextBox ID="t_Contact_Person" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" />
<asp:TextBox ID="t_Contact_Fax" runat="server" />
<asp:TextBox ID="t_Contact_Mobile" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" />
<asp:TextBox ID="t_Contact_QQ" runat="server" />
<asp:TextBox ID="t_Contact_Address" runat="server" />
<asp:TextBox ID="t_Contact_WebSite" runat="server" />
<asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
<asp:ImageButton ID="btn_next_step" runat="server" />
<asp:Label ID="l_Contact_Email" runat="server" />
<div>
<%= AlertType %>
<%= CompanyPname %>
<%= FinishedGoURL %>
</div>
