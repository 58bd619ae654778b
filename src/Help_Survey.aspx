<%@ Page Language="C#" AutoEventWireup="true" Inherits="Survey" %>
