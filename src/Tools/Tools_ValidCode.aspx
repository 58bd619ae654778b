<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Tools.Tools_ValidCode" %>
