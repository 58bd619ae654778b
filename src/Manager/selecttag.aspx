<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.selecttag" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>选择标签</title>
</head>
<body>
    <form id="form1" runat="server">
        <ul class="mark_tab"><%= GetHtml() %>
        </ul>
        <table>
            <tr><td>标签</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>链接</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>分类</td><td><asp:DropDownList ID="ddlColumnsSource" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="添加" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
