<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.processed" %>
