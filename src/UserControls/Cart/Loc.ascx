<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.Cart.Loc" %>
<div class="loc"><a href="/">首页</a> &gt; <a href="/Paycenter/cart.aspx">购物车</a><asp:Literal ID="ltl" runat="server" /></div>
