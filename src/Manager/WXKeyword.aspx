<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.WXKeyword" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>微信关键词精灵</title>
</head>
<body>
    <form id="Form2" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p>公众帐号：<asp:DropDownList ID="ddlColumnID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="initchange" />
            <a href="WXKeyword_edit.aspx">添加关键词</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>标题</th><th>关键词</th><th>回复</th><th>点击</th><th>启用</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("Keys") %></td><td><%# Eval("Content") %></td><td><%# Eval("Hits") %></td><td><%# Eval("Enable") %></td><td><a href="WXKeyword_edit.aspx?oid=<%# Eval("ID") %>">修改</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="8">暂无记录。</td></tr>
        </table>
        <p><asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton_Click" OnClientClick="return confirm('确定彻底删除选中项？');">彻底删除</asp:LinkButton></p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
