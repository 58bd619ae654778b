<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.News.Columns" %>
<%= OHtml %>
