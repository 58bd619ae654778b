<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Project.Project_Index" %>
