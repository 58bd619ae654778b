<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.entrance" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>学堂</title>
</head>
<body>
</body>
</html>
