<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.usergroup_permission_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>会员权限</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>Title</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>ddlPerm</td><td><asp:DropDownList ID="ddlPerm" runat="server" /></td></tr>
            <tr><td>ShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>InputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>Enable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="保存并返回" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td></td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
