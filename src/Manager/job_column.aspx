<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.job_column" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>招聘栏目</title>
</head>
<body>
    <form id="Form2" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p><a href="job_column_edit.aspx">添加栏目</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>栏目</th><th>简介</th><th>显示详细</th><th>排序</th><th>启用</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td>
                        <td><%# Eval("ID") %></td>
                        <td class="title"><%# Eval("Title") %></td>
                        <td><%# Eval("ShortDesc") %></td>
                        <td><%# Eval("ShowDetail") %></td>
                        <td><%# Eval("OrderID") %></td>
                        <td><%# Eval("Enable") %></td>
                        <td><a href="job_column_edit.aspx?oid=<%# Eval("ID") %>">修改</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="8">暂无栏目。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="LinkButton1" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除？');">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
