<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.FriendLink.Apply" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>申请友情链接</title>
</head>
<body>
<h2>申请友情链接</h2>
<p>请填写贵站的名称、网址和标志，审核通过后即在<a href="/friendlink/">友情链接</a>中列出。</p>
<form id="applyForm" action="/FriendLink/Apply.ashx" method="post">
<table>
<tr><td>网站名称</td><td><input type="text" name="Name" required="required" /></td></tr>
<tr><td>网址</td><td><input type="text" name="Url" required="required" value="http://" /></td></tr>
<tr><td>链接类型</td><td><select name="Type"><option value="0">文字</option><option value="1">图片</option></select></td></tr>
<tr><td>标志地址</td><td><input type="text" name="PhotoPath" /></td></tr>
<tr><td>联系人</td><td><input type="text" name="UserName" /></td></tr>
<tr><td>电话</td><td><input type="text" name="Phone" /></td></tr>
<tr><td>E-mail</td><td><input type="text" name="Email" /></td></tr>
<tr><td>QQ</td><td><input type="text" name="QQ" /></td></tr>
<tr><td>网站简介</td><td><textarea name="Content" rows="4" cols="40"></textarea></td></tr>
<tr><td></td><td><input type="submit" value="提交申请" /></td></tr>
</table>
</form>
</body>
</html>
