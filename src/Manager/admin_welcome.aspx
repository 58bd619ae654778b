<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>欢迎</title></head>
<body><p>欢迎使用网站管理后台。请从左侧菜单选择要管理的内容。</p></body>
</html>
