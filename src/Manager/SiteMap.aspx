<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.SiteMap" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>网站地图</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:DropDownList ID="ddlColumnID" runat="server" onchange="location.href='?cid=' + this.value" /> <asp:Button ID="btnInitHtml" runat="server" Text="初始化网站地图" OnClick="btnInitHtml_Click" /> <a href="SiteMaps_edit.aspx">添加</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>Title</th><th>URL</th><th>ColumnName</th><th>Priority</th><th></th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("URL") %></td><td><%# Eval("ColumnName") %></td><td><%# Eval("Priority") %></td><td><a href="SiteMaps_edit.aspx?oid=<%# Eval("ID") %>">修改</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="8">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="btnSave" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="LinkButton1" runat="server" CommandName="del" OnClick="LinkButton_Click">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
