<%@ Control Language="C#" AutoEventWireup="true" Inherits="ManagerUserControl.radio_controls" %>
<span class="<%= CssName %>"><asp:RadioButton ID="hdRadioButton" runat="server" /><%= Text %></span>
