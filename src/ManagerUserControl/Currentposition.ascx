<%@ Control Language="C#" AutoEventWireup="true" Inherits="ManagerUserControl.CurrentPosition" %>
<div class="position">当前位置：<%= System.Text.RegularExpressions.Regex.Replace(sb.ToString().TrimStart(';'), "(</a>|^[^<;]+);(?=.)", "$1 &raquo; ").TrimEnd(';') %></div>
