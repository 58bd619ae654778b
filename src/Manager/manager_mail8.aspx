<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.useremail" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>邮件列表</title>
</head>
<body>
    <form id="Form2" runat="server">
        
        <p><a href="email_export.aspx">导出</a> <a href="EC_Email2.aspx">群发邮件</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>UserName</th><th>UserEmail</th><th>isActive</th><th>isClose</th><th>DisOrderReason</th><th>UserIP</th><th>InputTime</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("UserName") %></td><td><%# Eval("UserEmail") %></td><td><%# Eval("isActive") %></td><td><%# Eval("isClose") %></td><td><%# Eval("DisOrderReason") %></td><td><%# Eval("UserIP") %></td><td><%# Eval("InputTime") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="9">暂无记录。</td></tr>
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
