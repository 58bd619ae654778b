<%@ Control Language="C#" AutoEventWireup="true" Inherits="ManagerUserControl.SpanCurrentPosition" %>
<span class="position"><%= sb.ToString().Trim(';').Replace(";", " &raquo; ") %></span>
