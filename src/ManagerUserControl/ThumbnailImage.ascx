<%@ Control Language="C#" AutoEventWireup="true" Inherits="ManagerUserControl.ThumbnailImage" %>
<div class="thumbnail">
    <%= Name01 %>：<asp:TextBox ID="TImages" runat="server" TextMode="MultiLine" />
    <asp:Repeater ID="rpt" runat="server"><ItemTemplate><img src="<%# Eval("URL") %>" alt="<%= Name02 %>" width="80" /></ItemTemplate></asp:Repeater>
</div>
