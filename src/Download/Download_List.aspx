<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Download.Download_List" %>
