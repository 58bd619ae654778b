<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Private.Private_BookEmailConfirm" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>确认订阅</title>
</head>
<body>
<form id="form1" runat="server">
<p>请打开确认邮件中的链接完成订阅。</p>
</form>
</body>
</html>
