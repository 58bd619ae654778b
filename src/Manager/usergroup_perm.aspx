<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.usergroup_perm" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>会员组权限</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>权限</th><th>说明</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>"<%# HoldedPermissions.Contains("," + Eval("ID") + ",") ? " checked=\"checked\"" : "" %> /></td><td><%# Eval("ID") %></td><td><%# Eval("ReName") %></td><td><%# Eval("ShortDesc") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="4">暂无记录。</td></tr>
        </table>
        <p><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /></p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
