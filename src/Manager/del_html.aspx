<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.del_html" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>删除静态页缓存</title></head>
<body><p>静态页与缓存已清除。</p></body>
</html>
