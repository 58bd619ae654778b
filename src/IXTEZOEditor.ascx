<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZOEditor_IXTEZOEditor" %>
<textarea name="content_<%= ID %>" style="width:<%= Width %>px;height:<%= Height %>px;" data-img="<%= Server.HtmlEncode(GetImgData()) %>"><%= Server.HtmlEncode(Value) %></textarea>
