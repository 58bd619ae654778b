<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.tbLeaveMessage_page" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>表单留言</title>
</head>
<body>
    <form id="Form2" runat="server">
        <uc:SpanCurrentPosition ID="loc" runat="server" />
        <p>搜索字段：<asp:Repeater ID="titles01" runat="server"><ItemTemplate><%# Eval("Title") %> </ItemTemplate></asp:Repeater></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>Title</th><asp:Repeater ID="titles" runat="server"><ItemTemplate><th><%# Eval("Title") %></th></ItemTemplate></asp:Repeater><th>回复</th><th></th></tr>
            <asp:Repeater ID="rptMain" runat="server" OnItemDataBound="rptContent_ItemDataBound">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><asp:Repeater ID="XiangXi" runat="server"><ItemTemplate><td><%# Eval("value") %></td></ItemTemplate></asp:Repeater><td><%# Eval("ManagerReply") %></td><td><a href="tbLeaveMessage_edit.aspx?oid=<%# Eval("ID") %>">回复</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="5">暂无记录。</td></tr>
        </table>
        <p><asp:LinkButton ID="LinkButton1" runat="server" CommandName="del" OnClick="LinkButton_Click">删除</asp:LinkButton></p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
