<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.API._99Bill_Receive" %><result><%= rtnOk %></result><redirecturl><%= rtnUrl %></redirecturl>
