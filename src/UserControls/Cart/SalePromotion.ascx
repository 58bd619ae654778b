<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.Cart.SalePromotion" %>
<div class="salepromotion"><asp:Literal ID="ltl" runat="server" /></div>
