<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.vPage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>推广页</title>
</head>
<body>
    <form id="Form2" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p><a href="vPage_edit.aspx">添加推广页</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>标题</th><th>地址</th><th>点击</th><th>启用</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><a href="<%# GetUrl(Eval("URL") as string) %>" target="_blank"><%# GetUrl(Eval("URL") as string) %></a></td><td><%# Eval("Hits") %></td><td><%# Eval("Enable") %></td><td><a href="vPage_edit.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="vPage_edit.aspx?oid=<%# Eval("ID") %>&action=copy">复制</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="7">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton_Click2" OnClientClick="return confirm('彻底删除？');">彻底删除</asp:LinkButton><script>function listView(){}</script>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
