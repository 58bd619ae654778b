<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Private.DownloadExtendConfirm" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title></title>
</head>
<body>
</body>
</html>
