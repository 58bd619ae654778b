<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.MobileSelectIM" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>评论中心</title>
</head>
<body>
    <form id="Form1" runat="server">
        <h3>评论中心</h3>
    </form>
</body>
</html>
