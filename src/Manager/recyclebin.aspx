<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.recyclebin" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>回收站</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>类型</th><th>ID</th><th>标题</th><th>分类</th><th>删除时间</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="chkItem" value="<%# Eval("ColumnType") %>_<%# Eval("ID") %>" /></td>
                        <td><%# ColumnTypes[(string)Eval("ColumnType")] %></td>
                        <td><%# Eval("ID") %></td>
                        <td class="title"><%# Eval("Title") %></td>
                        <td><%# Eval("ColumnName") %></td>
                        <td><%# Eval("DeleteTime") %></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="6">回收站是空的。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnPurge" runat="server" OnClick="LinkButton_Click2" OnClientClick="return confirm('确定彻底删除选中项？');">彻底删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
