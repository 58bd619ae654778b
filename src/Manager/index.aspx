<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.index_cs" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>管理员登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>管理员登录</h1>
        <div id="message" runat="server" class="message"></div>
        <table>
            <tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>密码</td><td><asp:TextBox ID="txtUserPassword" runat="server" TextMode="Password" /></td></tr>
            <tr><td>验证码</td><td><asp:TextBox ID="txtValidCode" runat="server" MaxLength="4" /> <img src="/Tools/Tools_ValidCode.aspx" alt="验证码" onclick="this.src='/Tools/Tools_ValidCode.aspx?'+Math.random();" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
