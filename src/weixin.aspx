<%@ Page Language="C#" AutoEventWireup="true" Inherits="weixin" %>
