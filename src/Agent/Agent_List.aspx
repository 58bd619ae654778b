<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Agent.Agent_List" %>
