<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_GetPassword_email_ok" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>重置密码成功</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<p>您的 E-mail <%= Server.HtmlEncode(Email) %> 对应账号的密码已重新设置，请<a href="/user/login.aspx">登录</a>。</p>
</body>
</html>
