<%@ Page Language="C#" AutoEventWireup="true" Inherits="Manager_payment_method" %>
