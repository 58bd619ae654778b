<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.MProject.Index" %>
