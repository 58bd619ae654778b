<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.Mune_config" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>导航设置</title>
</head>
<body>
    <form id="Form1" runat="server">
        <p><asp:Button ID="btnHeader" runat="server" Text="头部导航" OnClick="btnHeader_Click" /> <asp:Button ID="btnFooter" runat="server" Text="底部导航" OnClick="btnFooter_Click" /> <a href="Mune_config_edit.aspx">添加</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>OID</th><th>Title</th><th>URL</th><th>Enable</th><th>ParentID</th><th></th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("OID") %>" /></td><td><%# Eval("OID") %></td><td><%# Eval("Title") %></td><td><%# Eval("URL") %></td><td><%# Eval("Enable") %></td><td><%# Eval("ParentID") %></td><td><a href="Mune_config_edit.aspx?oid=<%# Eval("OID") %>">修改</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="7">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="LinkButton1" runat="server" CommandName="del" OnClick="LinkButton_Click2">删除</asp:LinkButton>
        </p>

    </form>
</body>
</html>
