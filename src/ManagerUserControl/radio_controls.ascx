<%@ Control Language="C#" AutoEventWireup="true" Inherits="ManagerUserControl.radio_controls" %>
<span class="<%= CssName %>"><input type="radio" id="hdRadioButton" runat="server" /><%= Text %></span>
