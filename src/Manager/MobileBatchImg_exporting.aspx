<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.MobileBatchImg_exporting" %>
