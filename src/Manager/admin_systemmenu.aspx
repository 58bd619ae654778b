<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.admin_systemmenu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>系统菜单</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="admin_systemmenu_write.aspx">添加菜单</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>权限</th><th>ID</th><th>菜单</th><th>地址</th><th>排序</th><th>启用</th><th>说明</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td>
                        <td><input type="checkbox" name="chkItems" value="<%# Eval("ID") %>" /></td>
                        <td><%# Eval("ID") %></td>
                        <td><%# Eval("ReName") %></td>
                        <td><%# Eval("URL") %></td>
                        <td><%# Eval("OrderID") %></td>
                        <td><%# Eval("Enable") %></td>
                        <td><%# Eval("ShortDesc") %></td>
                        <td><a href="admin_systemmenu_write.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="admin_systemmenu_write.aspx?oid=<%# Eval("ID") %>&amp;action=copy">复制</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="9">暂无菜单。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中的菜单？');">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
        <asp:Button ID="btnSave" runat="server" Text="保存权限" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
