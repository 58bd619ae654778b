<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.delivery_method" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>送货方式</title>
</head>
<body>
    <form id="Form2" runat="server">
        <uc:SpanCurrentPosition ID="SpanCurrentPosition1" runat="server" />
        <p><a href="delivery-method-edit.aspx">添加送货方式</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>名称</th><th>费用</th><th>说明</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("Price") %></td><td><%# Eval("ShortDesc") %></td><td><a href="delivery-method-edit.aspx?oid=<%# Eval("ID") %>">修改</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="6">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="LinkButton1" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中项？');">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
