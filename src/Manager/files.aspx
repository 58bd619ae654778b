<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.files" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>附件管理</title>
</head>
<body>
    <form id="Form2" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p><a href="files_edit.aspx">添加附件</a> <a href="filesWindow.aspx">上传附件</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>标题</th><th>目录</th><th>路径</th><th>大小(KB)</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("ColumnName") %></td><td><a href="<%# Eval("Path") %>"><%# Eval("Path") %></a></td><td><%# Eval("ContentSize") %></td><td><a href="files_edit.aspx?oid=<%# Eval("ID") %>">修改</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="7">暂无记录。</td></tr>
        </table>
        <p><asp:LinkButton ID="LinkDel" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中项？');">删除</asp:LinkButton></p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
