<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.tbFields" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>表单字段</title>
</head>
<body>
    <form id="Form2" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>Title</th><th>Type</th><th>IsListShow</th><th></th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("Type") %></td><td><%# Eval("IsListShow") %></td><td><a href="tbFields_edit.aspx?oid=<%# Eval("OID") %>&id=<%# Eval("ID") %>">修改</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="6">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click">删除</asp:LinkButton>
        </p>

    </form>
</body>
</html>
