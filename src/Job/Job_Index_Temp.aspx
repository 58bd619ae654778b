<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Job.Job_Index_Temp" %>
