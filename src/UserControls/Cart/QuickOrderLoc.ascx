<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.Cart.QuickOrderLoc" %>
<div class="loc"><a href="/">首页</a><asp:Literal ID="ltl" runat="server" /></div>
