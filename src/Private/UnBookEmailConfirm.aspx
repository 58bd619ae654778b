<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Private.UnBookEmailConfirm" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>确认退订</title>
</head>
<body>
</body>
</html>
