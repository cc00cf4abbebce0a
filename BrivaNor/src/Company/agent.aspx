<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="agent.aspx.cs" Inherits="BrivaNor.Company.agent" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table id="agents"><tr><th>名称</th><th>购买</th><th>返点</th><th>超出返点</th></tr>
        <asp:Repeater ID="eduRP" runat="server">
            <ItemTemplate>
                <tr><td><input type="hidden" name="id[]" value="<%# Eval("id") %>" /><input type="text" name="eduname[]" value="<%# Eval("name") %>" /></td><td><input type="text" name="buy[]" value="<%# Eval("buy") %>" /></td><td><input type="text" name="get_fj[]" value="<%# Eval("get_fj") %>" /></td><td><input type="text" name="get_fjover[]" value="<%# Eval("get_fjover") %>" /></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table><input type="hidden" name="action" value="edit" /><input type="submit" value="保存" />
    </form>
</body>
</html>
