<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_GetPassword_question_ok" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>重置密码成功</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<p>用户 <%= Server.HtmlEncode(OUsername) %> 的新密码已发送到 <%= Server.HtmlEncode(Email) %>，请查收后<a href="/user/login.aspx">登录</a>。</p>
</body>
</html>
