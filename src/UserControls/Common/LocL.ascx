<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.Common.LocL" %>
<div class="loc">当前位置：<a href="/">首页</a><% foreach (System.Collections.Generic.KeyValuePair<string, string> item in _dic) { %><%= Splitor %><% if (string.IsNullOrEmpty(item.Value)) { %><%= item.Key %><% } else { %><a href="<%= item.Value %>"><%= item.Key %></a><% } %><% } %></div>
