<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.downloads" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>下载中心</title>
</head>
<body>
    <form id="form1" runat="server">
        
        <p><a href="downloads_edit.aspx">添加</a> <a href="download_column.aspx">下载分类</a> <a href="download_comment.aspx">下载评论</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>Title</th><th>ColumnName</th><th>DownloadURL</th><th>Hits</th><th>PageURL</th><th>启用</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td>
                        <td><%# Eval("ID") %></td>
                        <td class="title"><%# Eval("Title") %></td>
                        <td class="columnname"><%# Eval("ColumnName") %></td>
                        <td class="downloadurl"><%# Eval("DownloadURL") %></td>
                        <td class="hits"><%# Eval("Hits") %></td>
                        <td class="pageurl"><%# Eval("PageURL") %></td>
                        <td><%# Eval("Enable") %></td>
                        <td><a href="downloads_edit.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="downloads_edit.aspx?oid=<%# Eval("ID") %>&amp;action=copy">复制</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="9">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除？');">删除</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnPurge" runat="server" OnClick="LinkButton_Click2" OnClientClick="return confirm('彻底删除？');">彻底删除</asp:LinkButton><script>function listView(){}</script>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
