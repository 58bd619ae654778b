<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Help.Help_Index" %>
