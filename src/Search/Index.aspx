<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Search.Search_Index" %>
