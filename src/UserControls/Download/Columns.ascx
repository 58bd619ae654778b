<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.Download.UserControls_Download_Columns" %>
<%= OHtml %>
<ul class="slider"><%= _sbSlider %></ul>
