<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.API.AutoReceive" %>
