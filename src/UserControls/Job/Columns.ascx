<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.Job.Columns" %>
<div class="tit">招聘分类</div>
<asp:Repeater ID="rpt" runat="server">
<HeaderTemplate><ul class="nr"></HeaderTemplate>
<ItemTemplate><li><a href="<%# Eval("URL") %>"><%# Eval("Title") %></a></li></ItemTemplate>
<FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
