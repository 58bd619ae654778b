<%@ Page Language="C#" AutoEventWireup="true" Inherits="Mobile_User_ChangePws" %>
