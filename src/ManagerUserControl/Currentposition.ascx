<%@ Control Language="C#" AutoEventWireup="true" Inherits="ManagerUserControl.CurrentPosition" %>
<div class="position">当前位置：<%= sb.ToString().Trim(';').Replace(";", " &raquo; ") %></div>
