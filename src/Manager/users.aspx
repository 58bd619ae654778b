<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.users" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>会员列表</title>
</head>
<body>
    <form id="Form1" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p><a href="users_edit.aspx">添加会员</a> <a href="user_export.aspx">导出</a> <a href="usergroup.aspx">会员组</a></p>
        <p>注册 <input name="rts" /> - <input name="rte" /> 登录次数 <input name="uls" /> - <input name="ule" /> <select name="active"><option value="">全部</option><option value="1">已激活</option><option value="0">未激活</option></select> <input type="button" value="查询" onclick="var f=this.form,q=[];['rts','rte','uls','ule','active'].forEach(function(n){if(f[n].value)q.push(n+'='+encodeURIComponent(f[n].value));});location='users.aspx?'+q.join('&amp;');" /></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>UserName</th><th>ChnName</th><th>UserEmail</th><th>MPhone</th><th>UserLogins</th><th>LastLogin</th><th>Active</th><th>Enable</th><th>InputTime</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("UserName") %></td><td><%# Eval("ChnName") %></td><td><%# Eval("UserEmail") %></td><td><%# Eval("MPhone") %></td><td><%# Eval("UserLogins") %></td><td><%# Eval("LastLogin") %></td><td><%# Eval("Active") %></td><td><%# Eval("Enable") %></td><td><%# Eval("InputTime") %></td><td><a href="users_edit.aspx?oid=<%# Eval("ID") %>">修改</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="12">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="LinkButton1" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中项？');">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
