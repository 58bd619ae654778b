<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.User.Footer" %>
<div class="user-footer"><a href="/">首页</a> | <a href="/user/">会员中心</a></div>
