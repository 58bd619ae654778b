<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.admin_list" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>管理员列表</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p>登录次数 从 <input type="text" name="uls" value="<%= Request.QueryString["uls"] %>" size="4" />
           到 <input type="text" name="ule" value="<%= Request.QueryString["ule"] %>" size="4" />
           <a href="#" onclick="location.href='admin_list.aspx?uls='+encodeURIComponent(document.getElementsByName('uls')[0].value)+'&ule='+encodeURIComponent(document.getElementsByName('ule')[0].value);return false;">筛选</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>用户名</th><th>姓名</th><th>部门</th><th>手机</th><th>邮箱</th><th>登录次数</th><th>最后登录</th><th>最后IP</th><th>启用</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td>
                        <td><%# Eval("ID") %></td>
                        <td class="username"><%# Eval("UserName") %></td>
                        <td><%# Eval("ChnName") %></td>
                        <td><%# Eval("Department") %></td>
                        <td><%# Eval("MPhone") %></td>
                        <td><%# Eval("UserEmail") %></td>
                        <td><%# Eval("UserLogins") %></td>
                        <td><%# Eval("LastLogin") %></td>
                        <td><%# Eval("LastIP") %></td>
                        <td><%# Eval("Enable") %></td>
                        <td><a href="adminModification.aspx?oid=<%# Eval("ID") %>">修改</a> <a href="admin_permission.aspx?oid=<%# Eval("ID") %>">权限</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="12">暂无管理员。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中的管理员？');">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
