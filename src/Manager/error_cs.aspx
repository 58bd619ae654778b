<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.error_cs" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title><%= OTitle %></title>
</head>
<body>
    <h1><%= OTitle %></h1>
    <div class="message"><%= OMessage %></div>
</body>
</html>
