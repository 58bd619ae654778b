<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_Login" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>会员登录</title>
<script type="text/javascript">
function checkRadio(id) { var e = document.getElementById(id); return e != null && e.checked; }
function keepUsername(keep, id) { var v = document.getElementById(id).value; document.cookie = 'SavedUsername=' + (keep ? encodeURIComponent(v) : '') + '; path=/'; }
</script>
</head>
<body>
<form id="tbForm" runat="server">
<asp:HiddenField ID="hdnRefUri" runat="server" />
<table>
<tr><td>用户名：</td><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtEmail" ErrorMessage="请填写用户名" Display="Dynamic" EnableClientScript="false" />
<input type="checkbox" id="chkKeep" />记住用户名</td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtPin" runat="server" TextMode="Password" MaxLength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPin" ErrorMessage="请填写密码" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr id="trVerCode" runat="server"><td>验证码：</td><td><asp:TextBox ID="txtVerCode" runat="server" MaxLength="4" /> <img src="/Tools/Tools_ValidCode.aspx" alt="验证码" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtVerCode" ErrorMessage="请填写验证码" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="登录" OnClick="btnSubmit_Click" /> <a href="/user/register.aspx">注册</a> <a href="/user/GetPassword.aspx">忘记密码</a></td></tr>
</table>
</form>
</body>
</html>
