<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.helps" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>帮助</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="helps_edit.aspx">添加</a> 筛选: <a href="?istop=1">置顶</a> <a href="?iscommend=1">推荐</a> <a href="?isbest=1">精华</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>标题</th><th>分类</th><th>点击</th><th>置顶</th><th>推荐</th><th>精华</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td>
                        <td><%# Eval("ID") %></td>
                        <td class="title"><%# Eval("Title") %></td>
                        <td><%# Eval("ColumnName") %></td>
                        <td><%# Eval("Hits") %></td>
                        <td><%# Eval("isTop") %></td>
                        <td><%# Eval("isCommend") %></td>
                        <td><%# Eval("isBest") %></td>
                        <td><a href="helps_edit.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="helps_edit.aspx?oid=<%# Eval("ID") %>&amp;action=copy">复制</a> <a href="helpModification.aspx?oid=<%# Eval("ID") %>">快速修改</a> <a href="edit.aspx?oid=<%# Eval("ID") %>">手机版</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="9">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="LinkButton1" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="LinkButton2" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDel" runat="server" OnClick="LinkButton_Click2" OnClientClick="return confirm('确定彻底删除选中项？');">彻底删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
