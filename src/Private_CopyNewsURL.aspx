<%@ Page Language="C#" AutoEventWireup="true" Inherits="Private_CopyNewsURL" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>复制资讯地址</title>
</head>
<body>
<form id="form1" runat="server">
<p>复制资讯地址：<input type="text" id="txtUrl" size="60" readonly="readonly" />
<input type="button" value="复制" onclick="var t=document.getElementById('txtUrl');t.select();document.execCommand('copy');" /></p>
<script type="text/javascript">
document.getElementById('txtUrl').value = new URLSearchParams(location.search).get('url') || document.referrer;
</script>
</form>
</body>
</html>
