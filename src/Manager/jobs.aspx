<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.jobs" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>企业招聘</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="jobs_edit.aspx">添加职位</a> <a href="job_column.aspx">招聘栏目</a> <a href="jobs.aspx?enable=1">启用</a> <a href="jobs.aspx?enable=0">禁用</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>职位</th><th>栏目</th><th>截止时间</th><th>启用</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td>
                        <td><%# Eval("ID") %></td>
                        <td class="title"><%# Eval("Title") %></td>
                        <td><%# Eval("ColumnName") %></td>
                        <td><%# Eval("EndingTime") %></td>
                        <td><%# Eval("Enable") %></td>
                        <td><a href="jobs_edit.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="jobs_edit.aspx?oid=<%# Eval("ID") %>&action=copy">复制</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="7">暂无职位。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除？');">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
