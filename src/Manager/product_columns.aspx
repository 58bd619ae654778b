<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.product_columns" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>产品分类</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="product_column_edit.aspx">添加分类</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>分类</th><th>目录</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("ReName") %></td><td><%# Eval("Directory") %></td><td><a href="product_column_edit.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="product_column_edit.aspx?oid=<%# Eval("ID") %>&amp;action=copy">复制</a> <a href="MobileProduct_column_edit.aspx?oid=<%# Eval("ID") %>">手机版</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="5">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中项？');">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
