<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.adminModification" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>管理员快速修改</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>用户名</td><td><asp:Label ID="LabAdminName" runat="server" /></td></tr>
            <tr><td>姓名</td><td><asp:TextBox ID="txtChnName" runat="server" /></td></tr>
            <tr><td>部门</td><td><asp:TextBox ID="txtDepartment" runat="server" /></td></tr>
            <tr><td>手机</td><td><asp:TextBox ID="txtMPhone" runat="server" /></td></tr>
            <tr><td>邮箱</td><td><asp:TextBox ID="txtUserEmail" runat="server" /></td></tr>
            <tr><td><asp:CheckBox ID="chkChangePassword" runat="server" Text="修改密码" /></td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /> (留空不修改)</td></tr>
            <tr><td>启用</td><td><uc:radio_controls ID="radYes" runat="server" GroupName="enable" Text="是" /> <uc:radio_controls ID="radNo" runat="server" GroupName="enable" Text="否" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
