<%@ Page Language="C#" AutoEventWireup="true" Inherits="jdPay.JdPayAsynNotify" %>
