<%@ Control Language="C#" AutoEventWireup="true" Inherits="ManagerUserControl.SpanCurrentPosition" %>
<span class="position"><%= System.Text.RegularExpressions.Regex.Replace(sb.ToString().TrimStart(';'), "(</a>|^[^<;]+);(?=.)", "$1 &raquo; ").TrimEnd(';') %></span>
