<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Tools.Download" %>
