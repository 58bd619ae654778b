<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.news_columns" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>资讯分类</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="news_column_edit.aspx">添加分类</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>名称</th><th>SID</th><th>伪静态名</th><th>目录</th><th>置顶</th><th>推荐</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td>
                        <td><%# Eval("ID") %></td>
                        <td class="title"><%# Eval("ReName") %></td>
                        <td><%# Eval("sid") %></td>
                        <td><%# Eval("ExpandURL") %></td>
                        <td><%# Eval("Directory") %></td>
                        <td><%# Eval("isTop") %></td>
                        <td><%# Eval("isCommend") %></td>
                        <td><a href="news_column_edit.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="news_column_edit.aspx?oid=<%# Eval("ID") %>&amp;action=copy">复制</a> <a href="MobileNews_column_edit.aspx?oid=<%# Eval("ID") %>">手机版</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="9">暂无分类。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中的分类？');">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
