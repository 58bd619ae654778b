<%@ Page Language="C#" AutoEventWireup="true" Inherits="WxPayAPI.MakeQRCode" %>
