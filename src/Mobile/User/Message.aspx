<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.User.Message" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>我的信件</h1>
</body>
</html>
