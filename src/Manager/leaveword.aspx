<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.leaveword" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>留言/反馈</title>
</head>
<body>
    <form id="Form1" runat="server">
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>标题</th><th>类别</th><th>联系人</th><th>邮箱</th><th>电话</th><th>时间</th><th>启用</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td>
                        <td><%# Eval("ID") %></td>
                        <td class="title"><%# Eval("Title") %></td>
                        <td><%# Eval("Category") %></td>
                        <td><%# Eval("Contact") %></td>
                        <td><%# Eval("Email") %></td>
                        <td><%# Eval("TelNo") %></td>
                        <td><%# Eval("InputTime") %></td>
                        <td><%# Eval("Enable") %></td>
                        <td><a href="leaveword_edit.aspx?oid=<%# Eval("ID") %>">回复/修改</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="10">暂无留言。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="LinkButton1" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中的留言？');">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
