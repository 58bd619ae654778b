<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.admin_permission" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>系统权限</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th>菜单</th><th>查看</th><th>新增</th><th>修改</th><th>删除</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("ReName") %></td>
                        <td><%# GetShowCheckedString(Container, "permission") %></td>
                        <td><%# IsShowOtherPerm(Eval("ID").ToString()) ? GetShowCheckedString(Container, "insertpermission") : "" %></td>
                        <td><%# IsShowOtherPerm(Eval("ID").ToString()) ? GetShowCheckedString(Container, "updatepermission") : "" %></td>
                        <td><%# IsShowOtherPerm(Eval("ID").ToString()) ? GetShowCheckedString(Container, "delpermission") : "" %></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="5">暂无菜单。</td></tr>
        </table>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
        <asp:Button ID="btnSave" runat="server" Text="保存权限" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
