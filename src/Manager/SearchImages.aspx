<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.SearchImages" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>图片搜索</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>目录 <asp:DropDownList ID="ddlColumnID" runat="server" onchange="location.href='?cid=' + this.value" /> 共 <%= Count %> 个</p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th>ID</th><th>标题</th><th>目录</th><th>路径</th><th>图片</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("ColumnName") %></td><td><a href="<%# Eval("Path") %>"><%# Eval("Path") %></a></td><td><img src="<%# Eval("Path") %>" height="40" alt="" /></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p id="noImg" runat="server" visible="false">没有找到图片。</p>
    </form>
</body>
</html>
