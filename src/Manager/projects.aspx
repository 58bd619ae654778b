<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.projects" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>方案</title>
    <script type="text/javascript" src="js/common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="projects_edit.aspx">添加方案</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>标题</th><th>分类</th><th>点击</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><a href="<%# Eval("PageURL") %>" target="_blank"><%# Eval("Title") %></a></td><td><%# Eval("ColumnName") %></td><td><%# Eval("Hits") %></td><td><a href="projects_edit.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="projects_edit.aspx?oid=<%# Eval("ID") %>&amp;action=copy">复制</a> <a href="ProductProjects/products_project_edit.aspx?oid=<%# Eval("ID") %>">快速修改</a> <a href="MobileProjects_edit.aspx?oid=<%# Eval("ID") %>">手机版</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="6">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="LinkButton1" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="LinkButton2" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中项？');">删除</asp:LinkButton>
            <asp:LinkButton ID="LinkButton9" runat="server" OnClick="LinkButton_Click2" OnClientClick="return confirm('确定彻底删除选中项？');">彻底删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
