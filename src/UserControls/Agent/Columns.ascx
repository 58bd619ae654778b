<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.Agent.Columns" %>
<%= OHtml %>
