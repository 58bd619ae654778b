<%@ Page Language="C#" AutoEventWireup="true" Inherits="iIndex" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>账户管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="cur" runat="server" />
        <table>
            <tr><td>姓名</td><td><asp:TextBox ID="txtChnName" runat="server" /></td></tr>
            <tr><td>部门</td><td><asp:TextBox ID="txtDepartment" runat="server" /></td></tr>
            <tr><td>手机</td><td><asp:TextBox ID="txtMPhone" runat="server" /></td></tr>
            <tr><td>邮箱</td><td><asp:TextBox ID="txtUserEmail" runat="server" /></td></tr>
            <tr><td>新密码</td><td><asp:TextBox ID="txtUserPassword" runat="server" TextMode="Password" /> (留空不修改)</td></tr>
            <tr><td>安全问题</td><td><asp:TextBox ID="txtSecQus" runat="server" /></td></tr>
            <tr><td>答案</td><td><asp:TextBox ID="txtAnswer" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="Button1" runat="server" Text="返回" OnClientClick="history.back();return false;" /></td></tr>
        </table>
    </form>
</body>
</html>
