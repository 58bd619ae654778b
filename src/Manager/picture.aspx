<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.picture" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>图库管理</title>
</head>
<body>
    <form id="Form2" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p><a href="GalleryWindow.aspx">上传图片</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>标题</th><th>目录</th><th>路径</th><th>大小</th><th>版本</th><th>图片</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("ColumnName") %></td><td><a href="<%# Eval("Path") %>"><%# Eval("Path") %></a></td><td><%# Eval("ContentSize") %></td><td><%# Eval("Revision") %></td><td><img src="<%# Eval("Path") %>" height="40" alt="" /></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="8">暂无记录。</td></tr>
        </table>
        <p>最大宽度 <input type="text" name="qt" value="600" size="5" />
            <asp:LinkButton ID="LinkCompress" runat="server" CommandName="compress" OnClick="LinkButton_Click">压缩</asp:LinkButton>
            <asp:LinkButton ID="LinkDel" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中项？');">删除</asp:LinkButton></p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
