<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.manager.tbForms" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>自定义表单</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>Title</th><th>IsEnable</th><th></th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("IsEnable") %></td><td><a href="tbForms_edit.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="tbFields.aspx?oid=<%# Eval("ID") %>">字段</a> <a href="tbLeaveMessage_page.aspx?oid=<%# Eval("ID") %>">留言</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click2">删除</asp:LinkButton>
        </p>

    </form>
</body>
</html>
