<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.User.Header" %>
<div class="user-header">欢迎您，<%= HeaderUsernameHtml %> <%= HeaderToolsHtml %></div>
