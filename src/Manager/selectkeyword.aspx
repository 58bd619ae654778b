<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.selectkeyword" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>选择关键字</title>
</head>
<body>
    <ul class="mark_tab"><%= GetHtml() %>
    </ul>
</body>
</html>
