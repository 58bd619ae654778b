<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.daoru01" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>导入Excel</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>Title</th><th>TbName</th><th>SrcFilename</th><th></th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("TbName") %></td><td><%# Eval("SrcFilename") %></td><td><a href="daorus_edit.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="showtables.aspx?tb=<%# Eval("TbName") %>">查看数据</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="6">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="LinkDel" runat="server" CommandName="del" OnClick="LinkButton_Click">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
