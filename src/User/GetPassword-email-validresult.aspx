<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>找回密码</title></head>
<body>
<p>重设密码的邮件已发送到 <%= Server.HtmlEncode(Request.QueryString["email"] ?? "") %>，请打开邮件中的链接设置新密码。</p>
</body>
</html>
