<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.SitePages" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>自定义页面</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:DropDownList ID="ddlColumnID" runat="server" /> <a href="sitepage_edit.aspx">添加</a> <a href="sitepage_column.aspx">分类</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>Title</th><th>PageURL</th><th>PageTitle</th><th>ColumnName</th><th></th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("PageURL") %></td><td><%# Eval("PageTitle") %></td><td><%# Eval("ColumnName") %></td><td><a href="sitepage_edit.aspx?oid=<%# Eval("ID") %>">修改</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="7">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDel" runat="server" CommandName="del" OnClick="LinkButton_Click">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
