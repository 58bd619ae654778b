<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.News.Index" %>
