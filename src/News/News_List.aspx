<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.News.News_List" %>
