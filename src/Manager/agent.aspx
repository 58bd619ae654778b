<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.agents" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>招商加盟</title>
</head>
<body>
    <form id="form1" runat="server">
        
        <p><a href="agents_edit.aspx">添加</a> <a href="agent_columns.aspx">加盟栏目</a> <a href="agent_comment.aspx">加盟评论</a> <a href="agent_applies.aspx">加盟申请</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>Title</th><th>ColumnName</th><th>Hits</th><th>PageURL</th><th>MPageURL</th><th>启用</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td>
                        <td><%# Eval("ID") %></td>
                        <td class="title"><%# Eval("Title") %></td>
                        <td class="columnname"><%# Eval("ColumnName") %></td>
                        <td class="hits"><%# Eval("Hits") %></td>
                        <td class="pageurl"><%# Eval("PageURL") %></td>
                        <td class="mpageurl"><%# Eval("MPageURL") %></td>
                        <td><%# Eval("Enable") %></td>
                        <td><a href="agents_edit.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="agents_edit.aspx?oid=<%# Eval("ID") %>&amp;action=copy">复制</a> <a href="agentModification.aspx?oid=<%# Eval("ID") %>">快速修改</a> <a href="MobileAgents_edit.aspx?oid=<%# Eval("ID") %>">手机版</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="9">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除？');">删除</asp:LinkButton>
            <asp:LinkButton ID="LinkButton9" runat="server" OnClick="LinkButton_Click2" OnClientClick="return confirm('彻底删除？');">彻底删除</asp:LinkButton><script>function listView(){}</script><asp:LinkButton ID="LinkButton1" runat="server" Visible="false" /><asp:LinkButton ID="LinkButton2" runat="server" Visible="false" /><asp:LinkButton ID="LinkButton3" runat="server" Visible="false" /><asp:LinkButton ID="LinkButton4" runat="server" Visible="false" /><asp:LinkButton ID="LinkButton5" runat="server" Visible="false" /><asp:LinkButton ID="LinkButton6" runat="server" Visible="false" /><asp:LinkButton ID="LinkButton7" runat="server" Visible="false" /><asp:LinkButton ID="LinkButton8" runat="server" Visible="false" />
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
