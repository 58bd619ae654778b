<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_RegisterPost" %>
