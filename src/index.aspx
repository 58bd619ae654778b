<%@ Page Language="C#" AutoEventWireup="true" Inherits="index" %>
