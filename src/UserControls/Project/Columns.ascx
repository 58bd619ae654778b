<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.Project.UserControls_Project_Columns" %>
<table><%= OHtml %></table>
<ul class="slider"><%= _sbSlider %></ul>
