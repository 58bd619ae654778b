<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Help.Leaveword_Temp" %>
