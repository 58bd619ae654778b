<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.admin_systemlog" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>系统操作日志</title>
</head>
<body>
    <form method="get" action="systemlog.aspx">
        用户 <input type="text" name="cuser" value="<%= Server.HtmlEncode(Request.QueryString["cuser"] ?? "") %>" />
        栏目 <input type="text" name="cname" value="<%= Server.HtmlEncode(Request.QueryString["cname"] ?? "") %>" />
        内容 <input type="text" name="desc" value="<%= Server.HtmlEncode(Request.QueryString["desc"] ?? "") %>" />
        IP <input type="text" name="ip" value="<%= Server.HtmlEncode(Request.QueryString["ip"] ?? "") %>" />
        从 <input type="text" name="starttime" class="Wdate" onclick="if(window.WdatePicker)WdatePicker();" value="<%= Server.HtmlEncode(Request.QueryString["starttime"] ?? "") %>" />
        到 <input type="text" name="endtime" class="Wdate" onclick="if(window.WdatePicker)WdatePicker();" value="<%= Server.HtmlEncode(Request.QueryString["endtime"] ?? "") %>" />
        <input type="submit" value="查询" />
    </form>
    <form id="form1" runat="server">
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>时间</th><th>用户</th><th>栏目</th><th>内容</th><th>IP</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr class="log">
                        <td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td>
                        <td><%# Eval("InputTime", "{0:yyyy-MM-dd HH:mm:ss}") %></td>
                        <td><%# Eval("UserName") %></td>
                        <td><%# Eval("ColumnName") %></td>
                        <td><%# Eval("ShortDesc") %></td>
                        <td><%# Eval("LastIP") %></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="6">暂无日志。</td></tr>
        </table>
        <p><asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中的日志？');">删除</asp:LinkButton></p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
