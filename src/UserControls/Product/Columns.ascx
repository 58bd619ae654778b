<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.Product.UserControls_Product_Columns" %>
<%= OHtml %>
<ul class="slider"><%= _sbSlider %></ul>
