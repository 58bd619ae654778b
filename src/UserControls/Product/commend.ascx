<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.Product.Commend" %>
<div class="<%= CssName %>">
<div class="tit"><%= Title %></div>
<asp:Repeater ID="rpt" runat="server">
<HeaderTemplate><ul></HeaderTemplate>
<ItemTemplate><li><a href="<%# Eval("pageurl") %>"><img src="<%# Eval("photopath") %>" alt="<%# Eval("title") %>" /><%# Eval("title") %></a></li></ItemTemplate>
<FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
</div>
